/*
 * Error fields shared by response payloads such as YDTokenInfo.
 */
namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
	public interface IYDErrorData
	{
		string Message { get; }

		string Description { get; }

		string Error { get; }
	}
}
