using System;

namespace ZalvaLio
{
    /// <summary>
    /// Фамилия, имя и отчество, разобранные из одной строки ("Иванов Иван Иванович"): слова по пробелам,
    /// первое - фамилия, второе - имя, остальные - отчество.
    /// </summary>
    public class FIO
    {
        public string Surname { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string SecondName { get; set; } = string.Empty;

        public static FIO Get(string fullName)
        {
            var parts = (fullName ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new FIO
            {
                Surname = parts.Length > 0 ? parts[0] : string.Empty,
                Name = parts.Length > 1 ? parts[1] : string.Empty,
                SecondName = parts.Length > 2 ? string.Join(" ", parts, 2, parts.Length - 2) : string.Empty,
            };
        }
    }
}
