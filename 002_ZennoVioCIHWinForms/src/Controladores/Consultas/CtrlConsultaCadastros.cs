using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Consultas;

namespace ZennoVio.Controladores.Consultas
{
    /// <summary>Searches the registers: each kind of query reads its own collection of the store.</summary>
    public class CtrlConsultaCadastros
    {
        /// <summary>Kind of query -> collection (file named after the entity class) and the property holding the name.</summary>
        private static readonly Dictionary<EConsultaIndustria, string[]> colecoes = new Dictionary<EConsultaIndustria, string[]>
        {
            { EConsultaIndustria.CadTipoControle, new[] { "TipoControle", "Nome" } },
            { EConsultaIndustria.ccResponsavelTecnico, new[] { "ResponsavelTecnico", "Nome" } },
            { EConsultaIndustria.EngenhariaProduto, new[] { "EngenhariaProduto", "Nome" } },
            { EConsultaIndustria.PlanoProducao, new[] { "PlanoProducao", "Nome" } },
            { EConsultaIndustria.Refugo, new[] { "Refugo", "Nome" } },
            { EConsultaIndustria.ProdutoAcabado, new[] { "ProdutoAcabado", "Nome" } },
            { EConsultaIndustria.ProdutoFaturado, new[] { "MateriaPrima", "Nome" } },
            { EConsultaIndustria.Operador, new[] { "Operador", "Nome" } },
            { EConsultaIndustria.ProdutoERP, new[] { "ProdutoERP", "Nome" } }
        };

        /// <summary>The records of the filter's kind that match it, by code order; none for a kind that is not a register.</summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtros)
        {
            return new FachadaConsultas().Consultar(colecoes, filtros);
        }
    }
}
