// Stand-in for Google Play Services' Status (Com.Google.Android.Gms.Common.Api), the type src's
// Result.getStatus() returns. No members are used.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
