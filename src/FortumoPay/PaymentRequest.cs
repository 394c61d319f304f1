namespace FortumoPay {
    
public class PaymentRequest {
    
    // The service's unique identifier.
    public string serviceId;
    
    // The product's unique identifier.
    public string productName;
    
    // Displayname to use for the product.
    public string displayString;

    // App 'secret' - used in digital signature checking.
    public string appSecret;
    
    // If set to true, the product is considered consumable and will not be blocked for future purchases if already owned.
    public bool? consumable;
    
    // Multiplies the credits awarded per purchase by this amount.
    public double? creditsMultiplier;
    
    // Icon resource id for the product.
    public int? iconAndroidResourceId;
    
    public string sku; // Android product id.

    /// <summary>
    /// Every part is optional and starts with a space, so a request with no fields set prints
    /// "PaymentRequest[]".
    /// </summary>
    public override string ToString() {
        return string.Format(
                "PaymentRequest[{0}{1}{2}{3}{4}{5}{6}{7}]",
                consumable == true ? " consumable" : string.Empty,
                creditsMultiplier != null ? " creditsMultiplier:" + creditsMultiplier : string.Empty,
                displayString != null ? " displayString:" + displayString : string.Empty,
                iconAndroidResourceId != null ? " iconAndroidResourceId:" + iconAndroidResourceId : string.Empty,
                productName != null ? " productName:" + productName : string.Empty,
                serviceId != null ? " serviceId:" + serviceId : string.Empty,
                appSecret != null ? " secret_is_used" : string.Empty,
                sku != null ? " sku:" + sku : string.Empty);
    }
}

}
