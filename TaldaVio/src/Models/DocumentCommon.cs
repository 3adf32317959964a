using TaldaVio.VetisAPI;

namespace TaldaVio.Models
{
    /// <summary>
    /// Документ ВЕТИС, с которым работает окно: входящий ветеринарный сертификат
    /// </summary>
    public class DocumentCommon
    {
        public VetDocument VetDocument { get; set; }
    }
}
