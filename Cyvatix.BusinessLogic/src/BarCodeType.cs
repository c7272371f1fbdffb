/*
 * Barcode symbologies as plain enum values, numbered from zero in order.
 */
namespace Cyvatix.BusinessLogic
{
	public enum BarCodeType
	{
		EAN8 ,
		UPCE,
		ISBN10,
		UPCA,
		EAN13,
		ISBN13,
		CODE39,
		PDF417,
		CODE128,
		I25
	}
}
