/*
 * Carries the outcome of a code check. The codes constructor serves results, and the error
 * constructor serves failures and the emergency-mode case, where Esp also sets an empty Codes
 * array.
 */
using LormeVan.BusinesLogic.API.ChestnyZnak;

namespace LormeVan.DeviceManager
{
  public class TspiotResponse
  {
    #region Свойства

    public Code[] Codes { get; set; }
    public string ReqData { get; set; }
    public bool IsOffline { get; set; }
    public int ErrorCode { get; set; }
    public string ErrorMessage { get; set; }

    #endregion

    #region Constructors

    public TspiotResponse(Code[] codes)
    {
      this.Codes = codes;
    }

    public TspiotResponse(int errorCode, string errorMessage)
    {
      this.ErrorCode = errorCode;
      this.ErrorMessage = errorMessage;
    }

    #endregion
  }
}
