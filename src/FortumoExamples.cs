/*
 * Demo Unity component that shows whether a subscription is held, a Buy button and a running log,
 * and asks for a payment when Buy is pressed. Two routes can set hasSubscription: the MakePayment
 * callback (logged as "A") and the broadcast poll that ends every OnGUI pass (logged as "B"). Both
 * need a non-null response whose billingStatus is Billed, so an off-Android run, where callbacks
 * get null, never sets it.
 */
using UnityEngine;
using FortumoPay;

public class FortumoExamples : MonoBehaviour {

    public bool hasSubscription = false;

	/// <summary>
	/// Log text that OnGUI renders in full on every pass; Log appends one line per call and also
	/// sends it to the Unity console.
	/// </summary>
	string msgs = "------- Log -------\n";

	void Log (string msg) {
		msgs += msg + "\n";
		Debug.Log (msg);
	}

	void Start () {
		// Broadcast is enabled before any polling so that PullBroadcastMessageId in
		// PollBroadcastMessages has ids to return; off Android both calls here skip the proxy.
		Fortumo.EnablePaymentBroadcast("com.your.domain.PAYMENT_BROADCAST_PERMISSION");
		Log ("Operator support: " + Fortumo.IsSupportedOperator());
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}

	void OnGUI () {
		GUILayout.BeginVertical();
		GUILayout.Label("Fortumo Unity3D Android 0.1 demo", GUILayout.Height(60));
		GUILayout.BeginHorizontal(GUILayout.Height(120));
		GUILayout.Label(hasSubscription ? "Has subscription" : "No subscription");
		if (GUILayout.Button("Buy", GUILayout.MinWidth(100), GUILayout.MinHeight(100))) {
			BuySubscriptionClick();
		}
		GUILayout.EndHorizontal();
		GUILayout.Label(msgs);
		GUILayout.EndVertical();

		// Polls once per OnGUI call, so pending broadcast ids are checked continuously while the
		// component is active.
		PollBroadcastMessages();
	}

	void BuySubscriptionClick() {
		PaymentRequest request = new PaymentRequest();
		request.displayString = "Let's make 'em furious, get a subscription";
		request.productName = "Snail Race";
		Fortumo.MakePayment(request, (response) => {
			Log ("MakePayment response: " + response);
			if (response != null && response.billingStatus == MessageStatus.Billed) {
				hasSubscription = true;
				Log ("Subscription bought (A) for " + response.priceAmount + " " + response.priceCurrency);
			}
		});
	}

	void PollBroadcastMessages() {
		long messageId = Fortumo.PullBroadcastMessageId();
		// PullBroadcastMessageId returns -1 off Android, so only positive ids lead to a query.
		if (messageId > 0) {
			Fortumo.QueryPaymentResponse(messageId, (response) => {
				Log ("QueryPaymentResponse response: " + response);
				if (response != null && response.billingStatus == MessageStatus.Billed) {
					hasSubscription = true;
					Log ("Subscription bought (B) for " + response.priceAmount + " " + response.priceCurrency);
				}
			});
		}
	}

}
