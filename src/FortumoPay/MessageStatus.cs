/*
 * Lists the delivery and billing states of a FortumoPay message.
 */
namespace FortumoPay {
	public enum MessageStatus {
		NotSent,
		Pending,
		Billed,
		Failed
	}

}
