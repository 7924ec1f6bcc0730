using System.Collections.Generic;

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
