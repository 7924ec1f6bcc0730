using System.Collections.Generic;
using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>A product of the ERP's master register, with the units it is handled in (the first is its main unit).</summary>
    public class ProdutoERP
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public List<IUnidadeMedida> Unidades { get; set; } = new List<IUnidadeMedida>();
        public string CodigoBarras { get; set; }
        public string Marca { get; set; }
        /// <summary>Its output is posted by lot and labelled.</summary>
        public bool ControlaRastreabilidade { get; set; }
    }
}
