using System;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.Utilitarios
{
    public static class UtlFormatacao
    {
        /// <summary>The numeric format with the given decimal places ("F4" for four).</summary>
        public static string FormatoCasasDecimais(ECasasDecimais casas)
        {
            return "F" + (int)casas;
        }

        /// <summary>Reads a duration written "HHHH:mm:ss" (hours may pass 24); blank parts count as zero.</summary>
        public static TimeSpan ConverteParaTimeSpan(string tempo)
        {
            string[] partes = (tempo ?? "").Split(':');
            long[] valores = new long[3];
            for (int i = 0; i < partes.Length && i < 3; i++)
            {
                string parte = partes[i].Trim();
                valores[i] = parte == "" ? 0 : long.Parse(parte);
            }
            return new TimeSpan(valores[0] * TimeSpan.TicksPerHour + valores[1] * TimeSpan.TicksPerMinute + valores[2] * TimeSpan.TicksPerSecond);
        }

        /// <summary>Writes a duration as "HHHH:mm:ss" (total hours, at least four digits).</summary>
        public static string FormatarHoraMinutoSegundo(TimeSpan tempo)
        {
            return ((long)tempo.TotalHours).ToString("0000") + ":" + tempo.Minutes.ToString("00") + ":" + tempo.Seconds.ToString("00");
        }
    }
}
