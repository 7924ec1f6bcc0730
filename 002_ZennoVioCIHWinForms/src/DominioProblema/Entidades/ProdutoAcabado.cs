/*
 * Entities for the items a work centre produces, consumes and discards. String codes default to ""
 * and unit properties to a new UnidadeMedida, so a fresh instance has no null code or unit. Refugo
 * is keyed by a long code, while products and materials use text codes. Each item carries its own
 * control list and the movement code that FachadaOrdemProducao.Salvar assigns.
 */
using System.Collections.Generic;
using SabreSuite.SabreAutomacao.PrototipoCriador.Criadores.DominioProblema;
using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>A produced item: a finished product, or an intermediate one when used in a work centre.</summary>
    public class ProdutoAcabado : IProdutoAcabado
    {
        /// <summary>
        /// Defaults to "" so a new item never has a null code.
        /// </summary>
        public string Codigo { get; set; } = "";
        public string Nome { get; set; }
        public IUnidadeMedida UnidadeProducao { get; set; } = new UnidadeMedida();
        public decimal Quantidade { get; set; }
        public bool UtilizarCustoMedio { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal CustoMedioUnitario { get; set; }
        public decimal CustoTotal { get; set; }
        public decimal LoteMinimo { get; set; }
        /// <summary>
        /// Movement code, zero until Salvar gives it the next free number. This field is used both
        /// for intermediate products and for an order's similar products.
        /// </summary>
        public long CodigoNoMovimento { get; set; }
        public EStatus Status { get; set; }
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();
    }

    public class MateriaPrima : IMateriaPrima
    {
        public string Codigo { get; set; } = "";
        public string Nome { get; set; }
        public IUnidadeMedida UnidadeProducao { get; set; } = new UnidadeMedida();
        public decimal Quantidade { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal CustoTotal { get; set; }
        public string TipoComponenteVinculo { get; set; }
        public long CodigoVinculoComponente { get; set; }
        /// <summary>
        /// The material's movement code, kept apart from its register code Codigo and numbered by
        /// Salvar when it is zero.
        /// </summary>
        public long CodigoMPMov { get; set; }
        public EStatus Status { get; set; }
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();
    }

    public class Refugo : IRefugo
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public IUnidadeMedida Unidade { get; set; } = new UnidadeMedida();
        public decimal Quantidade { get; set; }
        public decimal Percentual { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal CustoTotal { get; set; }
        /// <summary>
        /// Movement code, numbered by Salvar when it is zero.
        /// </summary>
        public long CodigoNoMovimento { get; set; }
        public EStatus Status { get; set; }
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();
        // After the interface's members: Mono's grids find a column's property by its position.
        public ETipoRefugo eTipoRefugo { get; set; }
        /// <summary>
        /// Sits after the interface's members for the same column-position reason as the field
        /// above.
        /// </summary>
        public ETipoTratamento eTipoTratamento { get; set; }
    }
}
