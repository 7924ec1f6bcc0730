namespace ZennoVio.Utilitarios
{
    public static class UtlValidacao
    {
        /// <summary>Whether the text is a number in the current culture.</summary>
        public static bool IsNumeric(string texto)
        {
            decimal valor;
            return decimal.TryParse(texto, out valor);
        }

        /// <summary>Whether the text is missing or only blanks.</summary>
        public static bool IsNullOrEmpty(string texto)
        {
            return string.IsNullOrWhiteSpace(texto);
        }
    }
}
