#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}
}
#endif
