/*
 * Android notification behaviours as powers of two, so they combine with bitwise OR; for example,
 * Sound | Vibrate gives 3.
 */
namespace Batch
{

	public enum AndroidNotificationType
	{
		/**
     * No notification should be displayed.
     */
		None = 0,

		/**
     * A notification should make a sound.
     */
		Sound = 1,

		/**
     * A notification should vibrate.
     */
		Vibrate = 2,

		/**
     * A notification should flash the phone's light.
     */
		Lights = 4,

		/**
     * A notification should make a sound, vibrate or flash the light depending on the parameters of the device.
     */
		Alert = 8

	}
}
