/*
 * Payment type codes with a single member, ONLINEAPPLICATION, which holds value zero.
 */
namespace Renvivik.Model
{
	public enum refPaymentTypeCodeType
	{
		ONLINEAPPLICATION,
	}
	
}
