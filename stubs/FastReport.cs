// Stand-in for FastReport (report designer and renderer; commercial, not served by any registry here).
// Only the members the programs call. It keeps the template's name and the registered data; showing
// and designing present that data as text in a window, printing and exporting write it to a file.
// No template files are read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FastReport.Export;
using Newtonsoft.Json;

namespace FastReport
{
    /// <summary>A data source registered in a report.</summary>
    public class DataSourceBase
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public IEnumerable Dados { get; set; }
    }

    public class PrintSettings
    {
        /// <summary>Whether Print first asks the user to confirm.</summary>
        public bool ShowDialog { get; set; } = true;
        /// <summary>The printer; here the subfolder of PastaImpressao the text goes to (empty: the folder itself).</summary>
        public string Printer { get; set; } = "";
    }

    public class Report
    {
        private readonly List<DataSourceBase> fontes = new List<DataSourceBase>();

        /// <summary>Where Print writes (the stand-in's printer); relative to the working folder.</summary>
        public static string PastaImpressao { get; set; } = "Impressoes";

        /// <summary>The template given to Load.</summary>
        public string FileName { get; private set; } = "";
        public PrintSettings PrintSettings { get; } = new PrintSettings();

        public void RegisterData(IEnumerable dados, string nome, int profundidadeMaxima)
        {
            RegisterData(dados, nome);
        }

        public void RegisterData(IEnumerable dados, string nome)
        {
            fontes.RemoveAll(f => f.Name == nome);
            fontes.Add(new DataSourceBase { Name = nome, Dados = dados });
        }

        /// <summary>The registered source with the name, or null.</summary>
        public DataSourceBase GetDataSource(string nome)
        {
            return fontes.FirstOrDefault(f => f.Name == nome);
        }

        /// <summary>Keeps the template's name; the data registered before stays.</summary>
        public void Load(string arquivo)
        {
            FileName = arquivo;
        }

        public bool Prepare()
        {
            return true;
        }

        /// <summary>The template's name and every enabled data source, as indented JSON.</summary>
        public string ObterTexto()
        {
            var texto = new StringBuilder();
            texto.AppendLine("Modelo: " + FileName);
            foreach (DataSourceBase fonte in fontes.Where(f => f.Enabled))
            {
                texto.AppendLine();
                texto.AppendLine("Fonte de dados: " + fonte.Name);
                texto.AppendLine(JsonConvert.SerializeObject(fonte.Dados, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
            }
            return texto.ToString();
        }

        public void Show(bool modal)
        {
            Exibir("Visualização", modal);
        }

        public void Design(bool modal)
        {
            Exibir("Design", modal);
        }

        /// <summary>Writes the text to a new file in PastaImpressao[/Printer], after a confirmation when ShowDialog is set.</summary>
        public void Print()
        {
            string pasta = string.IsNullOrEmpty(PrintSettings.Printer) ? PastaImpressao : Path.Combine(PastaImpressao, PrintSettings.Printer);
            if (PrintSettings.ShowDialog &&
                MessageBox.Show("Imprimir " + NomeModelo() + " em " + pasta + "?", "Imprimir", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, Path.GetFileNameWithoutExtension(NomeModelo()) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"), ObterTexto());
        }

        public void Export(ExportBase exportacao, string arquivo)
        {
            exportacao.Exportar(this, arquivo);
        }

        /// <summary>The template's file name, whichever separator the path uses.</summary>
        private string NomeModelo()
        {
            return FileName.Split('\\', '/').Last();
        }

        private void Exibir(string modo, bool modal)
        {
            var janela = new Form
            {
                Text = modo + " - " + NomeModelo(),
                Size = new Size(700, 500),
                StartPosition = FormStartPosition.CenterScreen
            };
            var caixa = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9),
                Text = ObterTexto().Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            };
            janela.Controls.Add(caixa);
            janela.Shown += (s, e) => caixa.Select(0, 0);
            if (modal)
            {
                janela.ShowDialog();
                janela.Dispose();
            }
            else
                janela.Show();
        }
    }
}

namespace FastReport.Export
{
    public abstract class ExportBase
    {
        public abstract void Exportar(Report relatorio, string arquivo);
    }
}

namespace FastReport.Export.Pdf
{
    /// <summary>Writes the report's text to the file (a text file under the name given).</summary>
    public class PDFExport : ExportBase
    {
        public override void Exportar(Report relatorio, string arquivo)
        {
            File.WriteAllText(arquivo, relatorio.ObterTexto());
        }
    }
}
