/*
 * Callback signature that takes one barcode string and returns nothing.
 */
namespace LormeVan.DeviceManager
{
	public delegate void BarcodeHandler(string barcode);
}
