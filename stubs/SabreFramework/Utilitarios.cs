// Stand-in for the maker's framework utilities: zip archiving, text cleaning and a small notice
// window ("toaster") that closes itself.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SabreFramework.Utilitarios
{
    public static class UtilitarioZip
    {
        /// <summary>Saves the document as "&lt;nomeArquivo&gt;.zip" in the destination folder, holding one entry named nomeArquivo.</summary>
        public static void CompactarSalvarWithPath(string nomeArquivo, XmlDocument doc, string pastaDestino)
        {
            Directory.CreateDirectory(pastaDestino);
            string destino = Path.Combine(pastaDestino, nomeArquivo + ".zip");
            RemovaSeExistir(destino);
            using (var arquivo = ZipFile.Open(destino, ZipArchiveMode.Create))
            using (var entrada = arquivo.CreateEntry(nomeArquivo).Open())
            {
                doc.Save(entrada);
            }
        }

        public static void RemovaSeExistir(string caminho)
        {
            if (File.Exists(caminho))
                File.Delete(caminho);
        }
    }

    public static class UtilitarioTexto
    {
        /// <summary>Drops accents and every character that is not a letter, digit, space or common punctuation.</summary>
        public static string RemoverCaracteresEspeciais(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;
            var resultado = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;
                if (char.IsLetterOrDigit(c) || c == ' ' || ".,;:-/()".IndexOf(c) >= 0)
                    resultado.Append(c);
            }
            return resultado.ToString().Normalize(NormalizationForm.FormC);
        }
    }

    public static class UtilitarioToaster
    {
        /// <summary>How long a notice stays open.</summary>
        public static int Milissegundos { get; set; } = 5000;

        public static void MostrarErro(string mensagem)
        {
            Mostrar("Erro", mensagem, Color.Firebrick);
        }

        public static void MostrarInfo(string mensagem)
        {
            Mostrar("Informação", mensagem, Color.SeaGreen);
        }

        private static void Mostrar(string titulo, string mensagem, Color cor)
        {
            var aviso = new Form
            {
                Text = titulo,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(360, 120)
            };
            var area = Screen.PrimaryScreen.WorkingArea;
            aviso.Location = new Point(area.Right - aviso.Width - 10, area.Bottom - aviso.Height - 10);
            aviso.Controls.Add(new Label { Text = mensagem, Dock = DockStyle.Fill, ForeColor = Color.White, BackColor = cor });
            var relogio = new Timer { Interval = Milissegundos };
            relogio.Tick += (s, e) => { relogio.Dispose(); aviso.Close(); };
            relogio.Start();
            aviso.Show();
        }
    }
}
