/// <summary>
/// Static record of SDK results: any gas purchase adds one Gas and ignores productId, a share
/// stores its outcome, and an order stays pending from creation until paid.
/// </summary>
public static class DDService
{
	public static bool LastShareSucceeded;
	public static bool OrderPending;
	public static string PaidOrderNO;

	public static void OnPurchaseGasSuccess (string productId)
	{
		GameInfo.Gas++;
	}

	public static void OnShareFinished (bool success)
	{
		LastShareSucceeded = success;
	}

	public static void OnCommonCreateOrderSuccess ()
	{
		OrderPending = true;
	}

	public static void OnCommonPurchaseSuccess (string orderNO)
	{
		OrderPending = false;
		PaidOrderNO = orderNO;
	}
}
