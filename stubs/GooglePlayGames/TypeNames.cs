// Stand-in for Google Play Games services: the type names that src/GooglePlayGames and src/Com
// use and nobody defines. Declarations only.
namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { Success = 1, SuccessWithStale = 2, LicenseCheckFailed = -1, InternalError = -2, NotAuthorized = -3, VersionUpdateRequired = -4, Timeout = -5 }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
}
