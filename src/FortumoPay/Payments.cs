/*
 * Static facade over FortumoInternalProxy that forwards each call only when running on Android and
 * otherwise returns fixed results. The fallbacks are Billed for every payment-status check, true
 * for the operator and broadcast checks, -1 for broadcast ids, and an immediate null passed to any
 * callback. PaymentResponse is the billing result that callbacks receive and the Get response
 * methods return. Those Get and Clear methods have no platform check; they read and reset
 * lastPaymentResponse and lastPaymentResponse2 on FortumoInternalProxy.instance.
 */
using UnityEngine;
using System;

namespace FortumoPay {
	
	/// <summary>
	/// Price and credit amounts are held as strings, so callers such as the demo log them exactly
	/// as given, with no number parsing.
	/// </summary>
	public class PaymentResponse {
		public MessageStatus billingStatus;
		public string creditAmount;
		public string creditName;
		public long messageId;
		public string paymentCode;
		public string priceAmount;
		public string priceCurrency;
		public string productName;
		public string serviceId;
		public string sku;
		public string userId;

		/// <summary>
		/// Lists every field in declaration order, so a single Log call in the demo shows the whole
		/// response.
		/// </summary>
		public override string ToString ()
		{
			return string.Format("PaymentResponse[" +
			                     "billingStatus:{0} creditAmount:{1} creditName:{2} " +
			                     "messageId:{3} paymentCode:{4} " +
			                     "priceAmount:{5} priceCurrency:{6} " +
			                     "productName:{7} serviceId:{8} sku:{9} userId:{10}]",
			                     billingStatus, creditAmount, creditName,
			                     messageId, paymentCode,
			                     priceAmount, priceCurrency,
			                     productName, serviceId, sku, userId);
		}
	}
	
	public class Fortumo {
		public static void DisablePaymentBroadcast ()
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.DisablePaymentBroadcast ();
			}
		}
		
		public static void EnablePaymentBroadcast (string permission)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.EnablePaymentBroadcast (permission);
			}
		}
		
		/// <summary>
		/// Off Android this reports Billed, so every product counts as paid there.
		/// </summary>
		public static MessageStatus GetLocalNonConsumablePaymentStatus (string productName)
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.GetLocalNonConsumablePaymentStatus (productName);
			}

			return MessageStatus.Billed; 
		}
		
		/// <summary>
		/// Takes serviceId and appSecret as arguments and passes them to the proxy; off Android the
		/// result is again Billed.
		/// </summary>
		public static MessageStatus GetLocalNonConsumablePaymentStatus (string serviceId, string appSecret, string productName)
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.GetLocalNonConsumablePaymentStatus (serviceId, appSecret, productName);
			}

			return MessageStatus.Billed;
		}
		
		public static MessageStatus GetNonConsumablePaymentStatus (string productName)
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.GetNonConsumablePaymentStatus (productName);
			}
			
			return MessageStatus.Billed; 
		}
		
		/// <summary>
		/// Same pattern as the local check above, with the same Billed result off Android.
		/// </summary>
		public static MessageStatus GetNonConsumablePaymentStatus (string serviceId, string appSecret, string productName)
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.GetNonConsumablePaymentStatus (serviceId, appSecret, productName);
			}
			
			return MessageStatus.Billed;
		}

		/// <summary>
		/// Without a callback, nothing runs off Android.
		/// </summary>
		public static void QueryPaymentResponse (long messageId)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.instance.QueryPaymentResponse (messageId);
			}
		}

		/// <summary>
		/// Off Android the callback still runs, at once and with null, so callers must null-check
		/// the response before reading billingStatus, as the demo does.
		/// </summary>
		public static void QueryPaymentResponse (long messageId, Action<PaymentResponse> callback)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.instance.QueryPaymentResponse (messageId, callback);
			} else {
				callback (null);
			}
		}

		/// <summary>
		/// Reports true off Android.
		/// </summary>
		public static bool IsPaymentBroadcastEnabled ()
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.IsPaymentBroadcastEnabled ();
			} 
			
			return true; 
		}
		
		/// <summary>
		/// Off Android this reports true, so the demo's startup log shows support in the editor.
		/// </summary>
		public static bool IsSupportedOperator ()
		{
			if (Application.platform == RuntimePlatform.Android) { 
				return FortumoInternalProxy.IsSupportedOperator (); 
			} 
			
			return true; 
		}
		
		public static bool IsSupportedOperator (string serviceId, string appSecret)
		{
			if (Application.platform == RuntimePlatform.Android) { 
				return FortumoInternalProxy.IsSupportedOperator (serviceId, appSecret); 
			} 
			
			return true; 
		}
		
		public static void SetLoggingEnabled (bool loggingEnabled)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.SetLoggingEnabled (loggingEnabled);
			}
		}
		
		/// <summary>
		/// Without a callback, off Android the request is dropped with no result.
		/// </summary>
		public static void MakePayment (PaymentRequest request)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.instance.MakePayment (request);
			}
		}
		
		/// <summary>
		/// Off Android the callback is invoked synchronously with null before this method returns.
		/// </summary>
		public static void MakePayment (PaymentRequest request, Action<PaymentResponse> callback)
		{
			if (Application.platform == RuntimePlatform.Android) {
				FortumoInternalProxy.instance.MakePayment (request, callback);
			} else {
				callback (null);
			}
		}

		/// <summary>
		/// Off Android this returns -1, which the demo's messageId &gt; 0 check treats as no
		/// pending message.
		/// </summary>
		public static long PullBroadcastMessageId ()
		{
			if (Application.platform == RuntimePlatform.Android) {
				return FortumoInternalProxy.PullBroadcastMessageId ();
			}
			
			return -1L;
		}

		/// <summary>
		/// Reads lastPaymentResponse from FortumoInternalProxy.instance on any platform.
		/// </summary>
		public static PaymentResponse GetMakePaymentResponse()
		{
			return FortumoInternalProxy.instance.lastPaymentResponse;
		}

		/// <summary>
		/// Setting the field to null makes GetMakePaymentResponse return null until the field is
		/// set again.
		/// </summary>
		public static void ClearMakePaymentResponse()
		{
			FortumoInternalProxy.instance.lastPaymentResponse = null;
		}


		/// <summary>
		/// Reads lastPaymentResponse2, a separate field from the one GetMakePaymentResponse uses.
		/// </summary>
		public static PaymentResponse GetQueryPaymentResponse()
		{
			return FortumoInternalProxy.instance.lastPaymentResponse2;
		}
		
		public static void ClearQueryPaymentResponse()
		{
			FortumoInternalProxy.instance.lastPaymentResponse2 = null;
		}
		
	}
	
}
