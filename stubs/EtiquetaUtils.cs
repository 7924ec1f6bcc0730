// Stand-in for EtiquetaUtils (the label printer library: label model and print preview; not served
// by any registry here). Plain: the preview is a window listing each label's fields.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EtiquetaUtils.Model
{
    /// <summary>One label.</summary>
    public class Produto
    {
        public long IdProd { get; set; }
        public string CodBarras { get; set; }
        public string Descricao { get; set; }
        public string Marca { get; set; }
        public decimal Quantidade { get; set; }
        public string NumeroOP { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal PesoLiquido { get; set; }
        public string IdRastreabilidade { get; set; }
        public string NumeroLote { get; set; }
        public DateTime DataEmissao { get; set; }
    }
}

namespace EtiquetaUtils
{
    /// <summary>The labels' preview: their fields as text, one block per label.</summary>
    public class Preview : Form
    {
        public Preview(List<Model.Produto> etiquetas)
        {
            var linhas = new List<string>();
            foreach (Model.Produto e in etiquetas)
            {
                linhas.Add("Código de barras: " + e.CodBarras);
                linhas.Add("Descrição: " + e.Descricao);
                linhas.Add("Marca: " + e.Marca);
                linhas.Add("Quantidade: " + e.Quantidade);
                linhas.Add("OP: " + e.NumeroOP);
                linhas.Add("Peso bruto: " + e.PesoBruto + "   Peso líquido: " + e.PesoLiquido);
                linhas.Add("Rastreabilidade: " + e.IdRastreabilidade + "   Lote: " + e.NumeroLote);
                linhas.Add("Emissão: " + e.DataEmissao);
                linhas.Add("");
            }
            Text = "Etiquetas";
            ClientSize = new Size(420, 300);
            Controls.Add(new TextBox { Name = "txtEtiquetas", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10F), Lines = linhas.ToArray() });
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
