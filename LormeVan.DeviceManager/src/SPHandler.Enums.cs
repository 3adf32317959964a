namespace LormeVan.DeviceManager
{
    public static class Enums
    {
        /// <summary>
        /// Тип весов для SPHandler.GetScaleWeight (TypeDevice: модель весов устройства, device.Model / Devices.DeviceType).
        /// Номера, которых не видно в коде, - следующие свободные после EModelScale.
        /// </summary>
        public enum TypeScale
        {
            /// <summary>Фиктивные весы: случайный вес без обращения к устройству</summary>
            VirtualScale = EModelScale.Fictitious,
            /// <summary>Вес через MassaK_MK_1C (COM или LAN по ConnectType)</summary>
            Kelin_KXN = 24,
            /// <summary>CAS SW-1B по COM-порту</summary>
            CAS = 25,
            CAS_ZER = 26,
            CAS_SR = 27,
            CAS_SWII = 28,
            BP60 = 29,
        }
    }
}
