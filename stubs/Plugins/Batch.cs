// Stand-in for the Batch plugin's classes: starting prints, and a restore answers unpaid with no
// feature. Nothing here redeems an offer; the Unlock events use the delegates of src/Batch.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Batch
{
    public class BatchPlugin : MonoBehaviour
    {
        public PushService Push = new PushService();
        public UnlockService Unlock = new UnlockService();

        public void StartPlugin(Config config) => Console.WriteLine("Batch: started");
    }

    public class PushService
    {
        public string GCMSenderID;
    }

    public class UnlockService
    {
        public RedeemAutomaticOfferHandler RedeemAutomaticOffer;
        public RestoreSuccessHandler RestoreSuccess;
        public RestoreFailedHandler RestoreFailed;

        public void Restore()
        {
            Console.WriteLine("Batch: restore found no feature");
            RestoreSuccess?.Invoke(new List<Feature>());
        }
    }

    public class Config
    {
        public string AndroidAPIKey;
    }

    public class Offer
    {
        public Dictionary<string, string> AdditionalParameters = new Dictionary<string, string>();
        public List<Feature> Features = new List<Feature>();
        public List<Resource> Resources = new List<Resource>();
    }

    public class Feature
    {
        public string Reference, Value;
    }

    public class Resource
    {
        public string Reference;
        public int Quantity;
    }

    public class CodeErrorInfo { }
}
