using System;

namespace ZennoVio.DominioProblema.Relatórios
{
    /// <summary>The header and footer every report prints: the issuing company and when it was issued.</summary>
    public class RelatorioPadrao
    {
        /// <summary>The report's title; empty means no header was filled in yet.</summary>
        public string NomeRelatorio { get; set; } = "";
        public string Empresa { get; set; }
        public string CidadeUF { get; set; }
        public string Cnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }
        public string Rodape { get; set; }
        public DateTime DataEmissao { get; set; }
        public string Versao { get; set; }
    }

    /// <summary>The number formats a report uses, in the order quantity, money, percentage.</summary>
    public class DTOCasasDecimais
    {
        public DTOCasasDecimais(string quantidade, string moeda, string percentual)
        {
            Quantidade = quantidade;
            Moeda = moeda;
            Percentual = percentual;
        }

        public string Quantidade { get; set; }
        public string Moeda { get; set; }
        public string Percentual { get; set; }
    }
}
