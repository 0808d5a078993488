#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace Com.Google.Android.Gms.Common.Api
{
	
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}

}
#endif
