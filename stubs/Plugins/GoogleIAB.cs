// Stand-in for the Google Play billing plugin: it answers unpaid; nothing is bought and no purchase is
// found.
using System;

public static class GoogleIAB
{
    public static void init(string publicKey) => Console.WriteLine("billing: ready");

    public static void purchaseProduct(string sku) => Console.WriteLine("billing: " + sku + " not paid");

    public static void queryInventory(string[] skus) => Console.WriteLine("billing: no purchase of " + string.Join(", ", skus));
}

public class GoogleSkuInfo { }
