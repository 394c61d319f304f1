// Stand-in for Fortumo's Android billing bridge (the Java plug-in that FortumoPay.Fortumo calls).
// There is no phone and no operator here: every payment answers Failed and every status NotSent,
// unless a test's own call sets m_Answer. It keeps the responses, the broadcast switch and the
// queue of message ids that a broadcast would bring.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FortumoPay {
	public class FortumoInternalProxy {
		// What MakePayment answers: Failed, unpaid. Only a test's own call may set Billed.
		public static MessageStatus m_Answer = MessageStatus.Failed;

		static FortumoInternalProxy m_Instance = null;
		static bool m_BroadcastEnabled = false;
		static bool m_Logging = false;
		static long m_LastMessageId = 0;
		static Queue<long> m_Broadcasts = new Queue<long>();
		static Dictionary<long, PaymentResponse> m_Responses = new Dictionary<long, PaymentResponse>();

		public PaymentResponse lastPaymentResponse;
		public PaymentResponse lastPaymentResponse2;

		public static FortumoInternalProxy instance {
			get {
				if (m_Instance == null) {
					m_Instance = new FortumoInternalProxy();
				}
				return m_Instance;
			}
		}

		public static void EnablePaymentBroadcast(string permission) {
			m_BroadcastEnabled = true;
		}

		public static void DisablePaymentBroadcast() {
			m_BroadcastEnabled = false;
			m_Broadcasts.Clear();
		}

		public static bool IsPaymentBroadcastEnabled() {
			return m_BroadcastEnabled;
		}

		// No SIM card, so no operator.
		public static bool IsSupportedOperator() {
			return false;
		}

		public static bool IsSupportedOperator(string serviceId, string appSecret) {
			return false;
		}

		public static void SetLoggingEnabled(bool loggingEnabled) {
			m_Logging = loggingEnabled;
		}

		public static MessageStatus GetLocalNonConsumablePaymentStatus(string productName) {
			return GetNonConsumablePaymentStatus(productName);
		}

		public static MessageStatus GetLocalNonConsumablePaymentStatus(string serviceId, string appSecret, string productName) {
			return GetNonConsumablePaymentStatus(productName);
		}

		public static MessageStatus GetNonConsumablePaymentStatus(string serviceId, string appSecret, string productName) {
			return GetNonConsumablePaymentStatus(productName);
		}

		// Billed once a payment for the product was billed, else NotSent.
		public static MessageStatus GetNonConsumablePaymentStatus(string productName) {
			foreach (PaymentResponse response in m_Responses.Values) {
				if (response.productName == productName && response.billingStatus == MessageStatus.Billed) {
					return MessageStatus.Billed;
				}
			}
			return MessageStatus.NotSent;
		}

		// The next message id that a payment broadcast brought, -1 when none.
		public static long PullBroadcastMessageId() {
			return m_Broadcasts.Count > 0 ? m_Broadcasts.Dequeue() : -1L;
		}

		public void MakePayment(PaymentRequest request) {
			MakePayment(request, null);
		}

		public void MakePayment(PaymentRequest request, Action<PaymentResponse> callback) {
			PaymentResponse response = new PaymentResponse();
			response.billingStatus = m_Answer;
			response.messageId = ++m_LastMessageId;
			response.productName = request.productName;
			response.serviceId = request.serviceId;
			response.sku = request.sku;
			m_Responses[response.messageId] = response;
			lastPaymentResponse = response;
			if (m_BroadcastEnabled) {
				m_Broadcasts.Enqueue(response.messageId);
			}
			if (m_Logging) {
				Debug.Log("Fortumo: " + request + " -> " + response);
			}
			if (callback != null) {
				callback(response);
			}
		}

		public void QueryPaymentResponse(long messageId) {
			QueryPaymentResponse(messageId, null);
		}

		// The stored response of that message id, null for an unknown one.
		public void QueryPaymentResponse(long messageId, Action<PaymentResponse> callback) {
			PaymentResponse response;
			m_Responses.TryGetValue(messageId, out response);
			lastPaymentResponse2 = response;
			if (callback != null) {
				callback(response);
			}
		}
	}
}
