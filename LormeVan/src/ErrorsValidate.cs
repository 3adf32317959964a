/// <summary>
/// Holds one validation error as a row number, an error number and message text.
/// </summary>
public class ErrorsValidate
{
    public int RowNumber { get; set; }
    public int ErrNumber { get; set; }
    public string Error { get; set; }
}
