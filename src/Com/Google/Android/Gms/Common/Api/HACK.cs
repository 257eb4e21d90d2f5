
using GooglePlayGames.BasicApi;
using UnityEngine;
namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Every result exposes a status, and ResultCallback only accepts such types.
	/// </summary>
	public interface Result
	{
		Status getStatus();
	}
	// Summary:
	//     A class representing a result in a PendingResult.
	public interface ResultCallback<R> where R : Result
	{
		// Summary:
		//     Called when a PendingResult has a result.
		//
		// Parameters:
		//   arg_Result_1:
		//     The result for the PendingResult the callback is set on.
		void onResult(R arg_Result_1);
	}
}
