namespace PelvoZa.Models
{
    /// <summary>
    /// Ответ УТМ на отправку декларации (JSON), когда она не принята.
    /// </summary>
    public class AnswerUTM
    {
        public string message { get; set; }
    }
}
