using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Consultas;

namespace ZennoVio.Controladores.Consultas
{
    /// <summary>Searches the movements (orders and lots): each kind of query reads its own collection of the store.</summary>
    public class CtrlConsultaMovimentos
    {
        /// <summary>Kind of query -> collection (file named after the entity class) and the property shown as the name.</summary>
        private static readonly Dictionary<EConsultaIndustria, string[]> colecoes = new Dictionary<EConsultaIndustria, string[]>
        {
            { EConsultaIndustria.CONSULTA_ORDEM_PRODUCAO, new[] { "OrdemProducao", "Numero" } },
            { EConsultaIndustria.LoteProducao, new[] { "LoteProducao", "Nome" } },
            { EConsultaIndustria.OrdemManutencao, new[] { "OrdemManutencao", "Numero" } }
        };

        /// <summary>The records of the filter's kind that match it, by code order; none for a kind that is not a movement.</summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtros)
        {
            return new FachadaConsultas().Consultar(colecoes, filtros);
        }
    }
}
