/*
 * Notification and push-notification kinds are [Flags] enums whose power-of-two members combine.
 * Connection status is a plain, non-combinable enum.
 */
using System;

namespace AdColony
{
	[Flags()]
	public enum PubServicesNotificationType
	{
		None = 0,
		Toast = 1,
		Modal = 2
	};
	
	[Flags()]
	public enum PubServicesPushNotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4
	};
	
	public enum PubServicesStatusType
	{
		Unknown = 0,
		Unavailable = 1,
		Connecting = 2,
		Available = 3,
		Invisible = 4,
		Maintenance = 5,
		Disabled = 6,
		Banned = 7
	};
}
