using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Весы с печатью этикеток (загрузка товаров).
    /// </summary>
    public interface IScale : IDisposable
    {
        bool IsRequestWeight { get; set; }
        void Inizialization(List<Good_v3> goods);
        bool LoadGoodsScale();
    }
}
