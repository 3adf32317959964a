/*
 * Relays device answers to subscribers through the ChangeResponse event. A host is created with a
 * device ID and name, callers push an answer with SetResponse, and every handler receives a
 * DevicesEventArgs carrying the text and a code.
 */
namespace LormeVan.DeviceManager
{
  /// <summary>
  /// Интерфейс событий
  /// </summary>
  public interface IDeviceResponse
  {
    /// <summary>
    /// Событие получения ответа от устройства
    /// </summary>
    event DeviceResponseHost.DevicesHandler ChangeResponse;

    /// <summary>
    /// ID-устройства
    /// </summary>
    string GUID { get; }

    /// <summary>
    /// Наименование устройства
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Ответ устройства
    /// </summary>
    string Response { get; }

    /// <summary>
    /// Передать информацию от устройства
    /// </summary>
    void SetResponse(string response);

    /// <summary>
    /// Передать ответ устройства с кодом ответа
    /// </summary>
    bool SetResponse(string response, int responseCode);
  }

  /// <summary>
  /// Событие получения ответа от устройства
  /// </summary>
  public class DeviceResponseHost : IDeviceResponse
  {
    public delegate void DevicesHandler(object sender, DevicesEventArgs e);
    public event DevicesHandler ChangeResponse;

    /// <summary>
    /// ID-устройства
    /// </summary>
    public string GUID { get; set; }

    /// <summary>
    /// Наименование устройства
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Ответ устройства
    /// </summary>
    public string Response { get; private set; }

    /// <summary>
    /// Конструктор DeviceResponse
    /// </summary>
    public DeviceResponseHost() { }

    /// <summary>
    /// Конструктор DeviceResponse
    /// </summary>
    /// <param name="guid">ID-класса</param>
    public DeviceResponseHost(string guid, string name)
    {
      GUID = guid;
      Name = name;
    }

    /// <summary>
    /// Метод для добавлении данных из внешней хоста info
    /// </summary>
    /// <param name="response">Информация от устройства</param>
    public void SetResponse(string response)
    {
      // Response is stored before the event is raised, so handlers that read it see the new value;
      // code 0 marks a received answer.
      Response = response;
      ChangeResponse?.Invoke(this, new DevicesEventArgs(response, 0));
    }

    /// <summary>
    /// Метод установки ответа от устройства с получением ответа от устройства (в логи не выводится)
    /// </summary>
    /// <param name="response">Ответ от устройства</param>
    /// <param name="responseCode">Код ответа, если responseCode = 0. Ответ получен</param>
    /// <returns>Результат выполнения</returns>
    public bool SetResponse(string response, int responseCode)
    {
      // This overload leaves Response unchanged and gives every handler the same args object, so
      // the result is whatever IsResult holds after all handlers ran; with no subscribers the
      // event is skipped and the args come back untouched.
      DevicesEventArgs e = new DevicesEventArgs(response, responseCode);

      ChangeResponse?.Invoke(this, e);

      return e.IsResult;
    }
  }
}
