namespace ZennoVio.DominioProblema.Enumeradores
{
    // One enum per meaning. Each other spelling the screens use for the same value is an alias
    // member; spellings the code tells apart have values of their own.

    public enum ETipoCRUD
    {
        Insert = 0,
        Inserir = Insert,
        CREATE = Insert,
        Update = 1,
        Editar = Update,
        UPDATE = Update
    }

    /// <summary>The functions of the program that releases are given for.</summary>
    public enum EPermissaoFuncionalidade
    {
        Cadastros = 0,
        rpCadastros = Cadastros,
        CadastrarEngenhariaProduto = 1,
        ORDEM_PRODUCAO = 2,
        APONTAMENTO_PRODUCAO = 3
    }

    /// <summary>The actions a release allows within a function.</summary>
    public enum EPermissaoLiberacao
    {
        Inserir = 0,
        lpIncluir = Inserir,
        GRAVAR = Inserir,
        Alterar = 1,
        lpAlterar = Alterar,
        ALTERAR = Alterar,
        Excluir = 2,
        lpExcluir = Excluir,
        CancelarDocumento = 3,
        EditarQuantidade = 4
    }

    /// <summary>The kinds of record the lookup screens search.</summary>
    public enum EConsultaIndustria
    {
        CadTipoControle = 0,
        ccResponsavelTecnico = 1,
        CadastroResponsavelTecnico = ccResponsavelTecnico,
        EngenhariaProduto = 2,
        Engenharia_Produto = EngenhariaProduto,
        PlanoProducao = 3,
        Plano_Producao = PlanoProducao,
        Refugo = 4,
        // Finished and intermediate products are one register.
        ProdutoAcabado = 5,
        Produto_Intermediario = ProdutoAcabado,
        // The raw-material pickers.
        ProdutoFaturado = 6,
        Materia_Prima = ProdutoFaturado,
        // The labour pickers list operators.
        Operador = 7,
        Usuario = Operador,
        ProdutoERP = 8,
        CONSULTA_ORDEM_PRODUCAO = 9,
        LoteProducao = 10,
        OrdemManutencao = 11
    }

    public enum ECriterioConsulta
    {
        Igual = 0,
        Exato = Igual,
        comecando_com = 1,
        Inicia = comecando_com
    }

    public enum ETipoDeDado
    {
        Inteiro = 0,
        INTEIRO = Inteiro,
        Numerico = Inteiro,
        String = 1,
        TEXTO = String
    }

    /// <summary>Decimal places of a displayed number; the value is the number of places.</summary>
    public enum ECasasDecimais
    {
        Zero = 0,
        ZERO = Zero,
        Duas = 2,
        DOIS = Duas,
        Moeda = Duas,
        QUATRO = 4,
        Quatro = QUATRO,
        Custo = QUATRO,
        Quantidade = QUATRO,
        Quantidades = QUATRO,
        SEIS = 6,
        Percentual = SEIS
    }

    /// <summary>
    /// Status of production and maintenance orders and of their items. The first four follow the
    /// order of the maintenance posting's status combo (its index is cast to this enum).
    /// </summary>
    public enum EStatus
    {
        Criado = 0,
        AGUARDANDO_INICIO = Criado,
        Iniciado = 1,
        Concluido = 2,
        ENCERRADO = Concluido,
        Fechado = Concluido,
        Cancelado = 3,
        CANCELADA = Cancelado,
        EM_PRODUCAO = 4,
        Produzindo = EM_PRODUCAO,
        Emandamento = EM_PRODUCAO,
        INICIADA_COM_PLANEJADO = 5,
        AGUARDANDO_FECHAMENTO = 6,
        PAUSADO = 7,
        Pausado = PAUSADO,
        Pausada = PAUSADO,
        Retomado = 8,
        Retomada = Retomado
    }

    /// <summary>Status of an item of a production order; items share the order's EStatus.</summary>
    public static class EStatusItemOP
    {
        /// <summary>Not started yet, so it may still be removed.</summary>
        public const EStatus AGUARDANDO = EStatus.AGUARDANDO_INICIO;
    }

    /// <summary>The kind of component a stage of an order is at.</summary>
    public enum EComponenteProgresso
    {
        Indefinido = 0,
        AberturaOrdemProducao = 1,
        EntradaProducaoComponente = 2,
        CentroTrabalho = 3,
        EstacaoTrabalho = 4,
        Maquina = 5,
        MateriaPrima = 6,
        ProdutoAcabado = 7,
        Refugo = 8,
        Nenhum = 9,
        COMPONENTECAB = 10
    }

    public enum ETipoApontamento
    {
        ApontamentoManutencao = 0,
        ApontamentoProdutoConsumo = 1,
        // Production order postings.
        InicioProducao = 2,
        ApontamentoControles = 3,
        ApontamentoTempo = 4,
        SaidaProdutoAcabado = 5,
        PausaRetomada = 6,
        ConclusaoProducao = 7
    }

    public enum ETipoInformacao
    {
    }

    /// <summary>The element a control-maintenance screen is opened for.</summary>
    public enum ETipoTela
    {
        CENTRODETRABALHO = 0,
        CentroDeTrabalho = CENTRODETRABALHO,
        ESTACAOTRABALHO = 1,
        EstacaoDeTrabalho = ESTACAOTRABALHO,
        MAQUINA = 2,
        Maquina = MAQUINA,
        MATERIAPRIMA = 3,
        PRODUTOINTERMEDIARIO = 4,
        REFUGO = 5,
        ORDEMMP = 6,
        ORDEMPI = 7,
        ORDEMREFUGO = 8
    }

    /// <summary>The element a labour entry belongs to.</summary>
    public enum ETipoComponente
    {
        CENTRO_TRABALHO = 0,
        CentroTrabalho = CENTRO_TRABALHO,
        ESTACAO_TRABALHO = 1,
        EstacaoTrabalho = ESTACAO_TRABALHO,
        MAQUINA = 2,
        Maquina = MAQUINA
    }

    public enum ETipoRefugo
    {
        Reutilizavel = 0,
        Utilizavel = 1,
        Inutilizavel = 2
    }

    public enum ETipoTratamento
    {
        Sobra = 0,
        Perda = 1
    }
}
