namespace LormeVan.DeviceManager.MertechScaleLib
{
    /// <summary>
    /// Номер параметра драйвера весов (set_int_param, set_string_param, get_int_param).
    /// </summary>
    public enum ParamType
    {
    }

    /// <summary>
    /// Номер команды драйвера весов (execute_command).
    /// </summary>
    public enum CommandType
    {
    }
}
