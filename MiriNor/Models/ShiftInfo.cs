namespace MiriNor
{
    /// <summary>
    /// Касса и рабочее место, закрывшие смены (Z-отчеты) за период, с объектом продаж (MethodsExport1CKZ.GetShiftInfoBase).
    /// </summary>
    public class ShiftInfo
    {
        public string MachineName { get; set; }
        public string ECR { get; set; }
        public int Count { get; set; }
        public int ObjectId { get; set; }
        public string ObDisplayName { get; set; }
    }
}
