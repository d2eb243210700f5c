/*
 * Callback that receives one result, typed to any Result implementation.
 */
namespace Com.Google.Android.Gms.Common.Api {

  public interface ResultCallback <R> where R : Result{

    void onResult (R result);
  }
}
