namespace ZennoVio.DominioProblema.Relatórios
{
    /// <summary>The data of a register's report; NomeRelatorio chooses the template.</summary>
    public class DTORelatorioCadastro
    {
        public string NomeRelatorio { get; set; }
        public RelatorioPadrao RelatorioPadrao { get; set; }
        public DTOCasasDecimais CasasDecimais { get; set; }
        /// <summary>The technical sheet ("Ficha Tecnica"): the engineering shown.</summary>
        public Entidades.EngenhariaProduto FichaProduto { get; set; } = new Entidades.EngenhariaProduto();
    }
}
