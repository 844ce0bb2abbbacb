namespace telrevan
{
    /// <summary>
    /// Internal contract for issuing freight transport documents. Because no access modifier is
    /// given, only this assembly can use it. The expected order is: build with GeraCTe (signing now
    /// or later with AssinarArquivoXML), then GerarLote, then CTeRecepcao, then CTeRetRecepcao
    /// using the receipt number CTeRecepcao returned. CTeCancelamento needs the authorization
    /// protocol from that flow. ChaveCTe takes nCTe before fEmi, unlike the order of its param
    /// docs, so callers passing arguments by position must follow the signature.
    /// </summary>
    interface Itelrevan
    {

        /// <summary>
        /// Método para assinar arquivo XML. Padrão SHA-1.
        /// </summary>
        /// <param name="pathArquivo">Path completo do arquivo para ser assinado. Ex: "C:\Arquivos\NFe.xml"</param>
        /// <param name="tagURI">Tag do arquivo XML que será assinada. Ex: infCte</param>
        string AssinarArquivoXML(string pathArquivo, string tagURI);

        /// <summary>
        /// Método para gerar chave do CTe
        /// </summary>
        /// <param name="dtEmissao">Data de Emissão. Ex: 2010-08-05T18:29:55</param>
        /// <param name="fEmi">Forma de emissão (no caso sempre 1 - FEEApp)</param>
        /// <param name="nCTe">Número do CTe</param>
        /// <param name="codNum">Código numérico seqüencial</param>
        string ChaveCTe(string dtEmissao, int nCTe, string fEmi, int codNum);

        /// <summary>
        /// Evento de cancelamento do CTe
        /// </summary>
        /// <param name="chCTe">Chave da CTe</param>
        /// <param name="nProt">Protocolo de autorização</param>
        /// <param name="xJust">Justificatica do cancelamento do CTe</param>
        string CTeCancelamento(string chCTe, string nProt, string xJust);

        /// <summary>
        /// Método para consultar dados de uma CTe
        /// </summary>
        /// <param name="chCTe">Chave CTe</param>
        /// <returns>Retorna XML CTe</returns>
        string CTeConsulta(string chCTe);

        /// <summary>
        /// Voids a range of document numbers from nNFIni to nNFFin in the year given by ano, with
        /// xJust as the justification. All four values are strings, so this signature does not
        /// check that they are numeric or that the range is ordered.
        /// </summary>
        string CTeInutilizacao(string ano, string nNFIni, string nNFFin, string xJust);

        /// <summary>
        /// Método para enviar o LOTE para gerar a CTe
        /// </summary>
        /// <param name="pathLoteXML">Path do lote de CTe já assinado</param>
        /// <returns>Retorna CTe</returns>
        string CTeRecepcao(string pathLoteXML);

        /// <summary>
        /// Método para enviar o LOTE para gerar a CTe
        /// </summary>
        /// <param name="nRec">número do recibo do Lote (retornado pela funçao CTeRecepcao)</param>
        /// <returns>Retorna CTe</returns>
        string CTeRetRecepcao(string nRec);

        /// <summary>
        /// Método para consultar status do serviço da Sefaz
        /// </summary>
        /// <returns>Retorna XML de status do serviço</returns>
        string CTeStatusServico();

        /// <summary>
        /// Método que gera arquivo PDF Danfe
        /// </summary>
        /// <param name="pathXML">path do arquivo de CTe XML</param>
        /// <param name="pathPDF">path onde o PDF será gerado</param>
        /// <param name="tipoImp">Para 66 colunas = 0 , para 132 colunas = 1</param>
        /// <param name="FS">Orientação de campo</param>
        bool DACTE(string pathXML, string pathPDF, int tipoImp,bool FS);

        /// <summary>
        /// Método para consultar distribuição DFe
        /// </summary>
        /// <returns>Retorna XML de retorno</returns>
        string DistribuicaoCTe(string chCTe);

        /// <summary>
        /// Método que gera o XML baseado em param strings
        /// </summary>
        string GeraCTe(string[] ide, string[] emit, string[] rem, string[,] remInfNF, string[] exped, string[] receb, string[] dest, string[] vPrest, string[] imp, string[] infCTe, string[,] infQ, string[,] docAnt, string[] infModal, string[] Seg, string[] rodo, string[] rodoMoto, string[] peri, string[] veicNovos, string[] cobr, string[] dup, string[] infCteSub,bool assinar);

        /// <summary>
        /// Gera o lote de CTe a ser gravado. (Recomendado sempre enviar 1 CTe por Lote)
        /// </summary>
        /// <param name="pathCTe">Local onde está o arquivo da CTe XML a ser gravado em lote</param>
        /// <param name="idLote">Número do lote</param>
        string GerarLote(string pathCTe, int idLote);

        /// <summary>
        /// Método para validar arquivo XML
        /// </summary>
        /// <param name="pathArquivo">Path do Lote a ser validado</param>
        /// <param name="schema">0 = CTe, outro = Evento</param>
        bool ValidarArquivoXML(string pathArquivo, string schema,bool exbForm);
    }
}
