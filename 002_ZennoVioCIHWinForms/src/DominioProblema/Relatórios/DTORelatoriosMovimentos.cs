using System.Collections.Generic;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.DominioProblema.Relatórios
{
    /// <summary>The data of a movement report; NomeRelatorio chooses the template.</summary>
    public class DTORelatoriosMovimentos
    {
        public string NomeRelatorio { get; set; }
        public RelatorioPadrao RelatorioPadrao { get; set; }
        public DTOCasasDecimais CasasDecimais { get; set; }
        /// <summary>The template file of the reports that name their own.</summary>
        public string NomeArquivoFrx { get; set; }
        /// <summary>The lines of the production cost per order report.</summary>
        public List<DTORelCustosPorOP> DTORelCustosPorOP { get; set; } = new List<DTORelCustosPorOP>();
        public OrdemProducao OrdemDeProducao { get; set; }
        public List<DtoDadosSaidaPA> DTOdadosSaidaPA { get; set; }
        /// <summary>Leaves room to write postings by hand.</summary>
        public bool EspacoApontamento { get; set; }
        public TotaisOrdemProducao Totais { get; set; } = new TotaisOrdemProducao();
    }

    /// <summary>The totals of a production order report.</summary>
    public class TotaisOrdemProducao
    {
        public double TotalCustoProducao { get; set; }
        public double CustoPorProduto { get; set; }
        public double QuantidadeProduzida { get; set; }
        public string Status { get; set; }
    }

    /// <summary>One production order's line of the production cost report.</summary>
    public class DTORelCustosPorOP
    {
        public string NumeroOrdemProducao { get; set; }
        public string Produto { get; set; }
        public decimal QuantidadeProduzida { get; set; }
        public decimal CustoTotal { get; set; }
        public decimal CustoPorUnidade { get; set; }
    }
}
