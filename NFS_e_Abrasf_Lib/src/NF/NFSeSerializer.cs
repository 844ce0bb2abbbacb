/*
 * Turns an Rps object graph into an XML document with an Rps root and an InfRps child, and signs
 * it when a certificate is given. The constructor stores its inputs and calls GetDocument, which
 * builds the tree once and caches it in _doc. Later calls return that same document, and later
 * edits to the Rps do not show up in it. getInfRps runs the get* helpers in a fixed order. Each
 * helper appends its container element, then uses XmlBinder.GetValue, which reads a property by
 * reflection and appends a child element holding its text.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace NFS_e_Abrasf_Lib.NF
{
    public class NFSeSerializer
    {
        /// <summary>
        /// Every helper reads this object, and getInfRps reads its Id without a null check, so it
        /// must be non-null.
        /// </summary>
        private Rps _rps;
        /// <summary>
        /// May be null; GetDocument then returns the document unsigned.
        /// </summary>
        private X509Certificate2 _certificate;
        /// <summary>
        /// Holds the cached result; null means the document has not been built yet.
        /// </summary>
        private XmlDocument _doc;

        public NFSeSerializer(Rps rps, X509Certificate2 cert)
        {
            _rps = rps;
            _certificate = cert;
            // GetDocument builds only while _doc is null, so the call below always builds the
            // document on construction.
            _doc = null;

            //Ler o objeto e Gerar documento XML
            GetDocument();
        }

        /// <summary>
        /// Builds and optionally signs the document on the first call, then returns the cached
        /// instance on every later call.
        /// </summary>
        public XmlDocument GetDocument()
        {
            if (_doc == null)
            {
                //GERAR XML
                _doc = new XmlDocument();
                _doc.PreserveWhitespace = false;

                //Criar Declaração do documento
                var dec = _doc.CreateXmlDeclaration("1.0", "utf-8", null);
                _doc.AppendChild(dec);

                //Criar elemento = Node raiz do documento
                XmlElement rps = _doc.CreateElement("Rps");
                // Appended after the declaration so the declaration stays first in the document.
                _doc.AppendChild(rps);
                //Obter as informações de um objeto Rps
                getInfRps(rps);

                //ASSINAR O XML
                if (_certificate != null)
                {
                    //Assinar documento
                    var sig = new AssinaturaDigital();
                    // Signing runs only after the whole tree is built, because the signer gets the
                    // document's text from InnerXml along with the element name InfRps. The signed
                    // result in XMLDocAssinado then replaces _doc.
                    sig.Assinar(_doc.InnerXml, "InfRps", _certificate);

                    //Carregar documento assinado
                    _doc = sig.XMLDocAssinado;
                }
            }

            //Retorna o código XML GERADO
            return _doc;
        }

        /// <summary>
        /// Obtém as informações do RPS
        /// </summary>
        /// <param name="rps"></param>
        private void getInfRps(XmlElement rps)
        {
            //Criar o elemento InfRps - Key=Id Informações do RPS a ser normalizadas
            XmlElement infnfse = _doc.CreateElement("InfRps");
            // The Id value comes straight from Rps.Id and sits on the same element whose name is
            // passed to the signer.
            infnfse.SetAttribute("Id", _rps.Id);
            // InfRps is attached before it is filled, and the binder appends children in call
            // order. For example, StatusRps is written under the name Status, and bool properties
            // become their ToString text, True or False.
            rps.AppendChild(infnfse);

            //Criar Binder para Inserir dados do objeto
            XmlBinder dados = new XmlBinder(_doc, infnfse, _rps);

            //Número - Rps
            getIdentificacao(infnfse);
            //DataEmissao
            dados.GetValue("DataEmissao", "DataEmissao");
            //NaturezaOpercao
            dados.GetValue("NaturezaOperacao", "NaturezaOperacao");
            //RegimeEspecialTributacao
            dados.GetValue("RegimeEspecialTributacao", "RegimeEspecialTributacao");
            //OptanteSimplesNacioanl
            dados.GetValue("OptanteSimplesNacional", "OptanteSimplesNacional");
            //IncentivadorCultural
            dados.GetValue("IncentivadorCultural", "IncentivadorCultural");
            //Status
            dados.GetValue("StatusRps", "Status");

            //Rps Substituido
            getRpsSubstituido(infnfse);

            //Dados do Serviço
            getServico(infnfse);

            //Dados do Prestador
            getPrestador(infnfse);

            //Dados do Tomador
            getTomador(infnfse);
            //Dados do Intermediario
            getIntermediario(infnfse);
            //Dados de construção civil
            getConstrucao(infnfse);
        }

        #region IdentificacaoRPS
        private void getIdentificacao(XmlNode parent)
        {
            XmlElement id = _doc.CreateElement("IdentificacaoRps");
            parent.AppendChild(id);

            // There is no null check here, and XmlBinder calls GetType on the object it receives,
            // so Rps.IdentificacaoRps must be set.
            XmlBinder dados = new XmlBinder(_doc, id, _rps.IdentificacaoRps);
            dados.GetValue("Numero", "Numero");
            dados.GetValue("Serie", "Serie");
            // Tipo is a byte, so GetValue's default branch writes its ToString text; a value of 1
            // becomes "1".
            dados.GetValue("Tipo", "Tipo");
        } 
        #endregion

        private void getRpsSubstituido(XmlNode parent)
        {
            XmlElement rpsSubst = _doc.CreateElement("RpsSubstituido");
            parent.AppendChild(rpsSubst);

            // The RpsSubstituido element is appended even when there is no replaced RPS, and then
            // it stays empty.
            if (_rps.RpsSubstituido != null)
            {
                XmlBinder dados = new XmlBinder(_doc, rpsSubst, _rps.RpsSubstituido);
                dados.GetValue("Numero", "Numero");
                dados.GetValue("Serie", "Serie");
                dados.GetValue("Tipo", "Tipo");
            }
        }

        #region Dados do Contato
        /// <summary>
        /// The prestador and the tomador both use this helper; a null contact still produces an
        /// empty Contato element.
        /// </summary>
        private void getContato(XmlElement parent, Contato dadosContato)
        {
            XmlElement contato = _doc.CreateElement("Contato");
            parent.AppendChild(contato);

            if (dadosContato != null)
            {
                XmlBinder dados = new XmlBinder(_doc, contato, dadosContato);
                dados.GetValue("Telefone", "Telefone");
                dados.GetValue("Email", "Email");
            }
        } 
        #endregion

        #region Dados do Endereco
        private void getEndereco(XmlElement parent, Endereco dadosEndereco)
        {
            XmlElement endereco = _doc.CreateElement("Endereco");
            parent.AppendChild(endereco);

            // Without an address, the Endereco element is appended but stays empty.
            if (dadosEndereco != null)
            {
                XmlBinder dados = new XmlBinder(_doc, endereco, dadosEndereco);

                // The StrEndereco property is written under the element name Endereco.
                dados.GetValue("StrEndereco", "Endereco");
                dados.GetValue("Numero", "Numero");
                dados.GetValue("Complemento", "Complemento");
                dados.GetValue("Bairro", "Bairro");
                dados.GetValue("CodigoMunicipio", "CodigoMunicipio");
                dados.GetValue("Uf", "Uf");
                dados.GetValue("Cep", "Cep");
            }
        }
        #endregion

        #region Informações do Servico
        private void getServico(XmlNode parent)
        {
            XmlElement servico = _doc.CreateElement("Servico");
            parent.AppendChild(servico);

            // getValores is called only inside this check and reads _rps.Servico.Valores without
            // testing Servico itself. Valores is appended first, so it comes before
            // ItemListaServico in the output.
            if (_rps.Servico != null)
            {
                XmlBinder dados = new XmlBinder(_doc, servico, _rps.Servico);

                //Valores 
                getValores(servico);
                //ItemListaServico
                dados.GetValue("ItemListaServico", "ItemListaServico");
                //CodigoCnae
                dados.GetValue("CodigoCnae", "CodigoCnae");
                //CodigoTributacaoMunicipio
                dados.GetValue("CodigoTributacaoMunicipio", "CodigoTributacaoMunicipio");
                //Discriminacao
                dados.GetValue("Discriminacao", "Discriminacao");
                //CodigoMunicipio
                dados.GetValue("CodigoMunicipio", "CodigoMunicipio");
            }
        }
        #endregion

        #region Valores do Serviço
        private void getValores(XmlElement parent)
        {
            XmlElement valores = _doc.CreateElement("Valores");
            parent.AppendChild(valores);

            // If Valores is null, the Valores element is left empty inside Servico.
            if (_rps.Servico.Valores != null)
            {
                XmlBinder dados = new XmlBinder(_doc, valores, _rps.Servico.Valores);
                // Each value's text depends on its property type inside GetValue: decimals go
                // through Extensions.dec2str, Int32 values use ToString, and other types use their
                // own ToString.
                dados.GetValue("ValorServicos", "ValorServicos");
                dados.GetValue("ValorDeducoes", "ValorDeducoes");
                dados.GetValue("ValorPis", "ValorPis");
                dados.GetValue("ValorCofins", "ValorCofins");
                dados.GetValue("ValorInss", "ValorInss");
                dados.GetValue("ValorIr", "ValorIr");
                dados.GetValue("ValorCsll", "ValorCsll");
                dados.GetValue("IssRetido", "IssRetido");
                dados.GetValue("ValorIss", "ValorIss");
                dados.GetValue("ValorIssRetido", "ValorIssRetido");
                dados.GetValue("OutrasRetencoes", "OutrasRetencoes");
                dados.GetValue("BaseCalculo", "BaseCalculo");
                dados.GetValue("Aliquota", "Aliquota");
                dados.GetValue("ValorLiquidoNfse", "ValorLiquidoNfse");
                dados.GetValue("DescontoIncondicionado", "DescontoIncondicionado");
                dados.GetValue("DescontoCondicionado", "DescontoCondicionado");
            }
        } 
        #endregion

        #region Informacoes do Prestador
        private void getPrestador(XmlNode parent)
        {
            XmlElement prestador = _doc.CreateElement("Prestador");
            parent.AppendChild(prestador);

            // A null prestador leaves an empty Prestador element. Otherwise the children come in
            // this order: identification, RazaoSocial, NomeFantasia, Endereco, Contato.
            if (_rps.Prestador != null)
            {
                //Binder
                XmlBinder dados = new XmlBinder(_doc, prestador, _rps.Prestador);

                //Identificacao do Prestador
                getIdentificacaoPrestador(prestador);
                //RazaoSocial
                dados.GetValue("RazaoSocial", "RazaoSocial");
                //NomeFantasia
                dados.GetValue("NomeFantasia", "NomeFantasia");

                //Enderecos
                getEndereco(prestador, _rps.Prestador.Endereco);

                //Dados para contato
                getContato(prestador, _rps.Prestador.Contato);
            }
        }

        /// <summary>
        /// Called only from getPrestador after its null check, so _rps.Prestador is non-null here.
        /// </summary>
        private void getIdentificacaoPrestador(XmlElement parent)
        {
            XmlElement idprest = _doc.CreateElement("IdentificacaoPrestador");
            parent.AppendChild(idprest);

            if (_rps.Prestador.IdentificacaoPrestador != null)
            {
                XmlBinder dados = new XmlBinder(_doc, idprest, _rps.Prestador.IdentificacaoPrestador);

                // The Cnpj property is written under the CpfCnpj element name.
                dados.GetValue("Cnpj", "CpfCnpj");
                dados.GetValue("InscricaoMunicipal", "InscricaoMunicipal");
            }
        }
        #endregion

        #region Informações do Tomador
        private void getTomador(XmlNode parent)
        {
            XmlElement tomador = _doc.CreateElement("Tomador");
            parent.AppendChild(tomador);

            if (_rps.Tomador != null)
            {
                //Binder
                XmlBinder dados = new XmlBinder(_doc, tomador, _rps.Tomador);

                // The identification is appended first, and RazaoSocial, Endereco and Contato
                // follow, since element order follows call order.
                getIdentificacaoTomador(tomador);
                //RazaoSocial
                dados.GetValue("RazaoSocial", "RazaoSocial");

                //Enderecos
                getEndereco(tomador, _rps.Tomador.Endereco);

                //Dados para contato
                getContato(tomador, _rps.Tomador.Contato);
            }
        }

        /// <summary>
        /// Called only from getTomador after its null check, so _rps.Tomador is non-null here.
        /// </summary>
        private void getIdentificacaoTomador(XmlElement parent)
        {
            XmlElement idtom = _doc.CreateElement("IdentificacaoTomador");
            parent.AppendChild(idtom);

            if (_rps.Tomador.IdentificacaoTomador != null)
            {
                XmlBinder dados = new XmlBinder(_doc, idtom, _rps.Tomador.IdentificacaoTomador);
                dados.GetValue("CpfCnpj", "CpfCnpj");
                dados.GetValue("InscricaoMunicipal", "InscricaoMunicipal");
            }
        } 
        #endregion

        #region Informações do Intermediario
        private void getIntermediario(XmlNode parent)
        {
            XmlElement idInter = _doc.CreateElement("IntermediarioServico");
            parent.AppendChild(idInter);

            // With no intermediary, the IntermediarioServico element is appended but stays empty.
            if (_rps.IntermediarioServico != null)
            {
                //Binder
                XmlBinder dados = new XmlBinder(_doc, idInter, _rps.IntermediarioServico);

                //RazaoSocial
                dados.GetValue("RazaoSocial", "RazaoSocial");
                // CpfCnpj and InscricaoMunicipal are declared on the Identificacao base class, and
                // GetProperty also finds public inherited properties on the derived type.
                dados.GetValue("CpfCnpj", "CpfCnpj");
                dados.GetValue("InscricaoMunicipal", "InscricaoMunicipal");
            }
        } 
        #endregion

        #region Informações da Construção Civil
        private void getConstrucao(XmlNode parent)
        {
            XmlElement civil = _doc.CreateElement("ConstrucaoCivil");
            parent.AppendChild(civil);

            if (_rps.ConstrucaoCivil != null)
            {
                XmlBinder dados = new XmlBinder(_doc, civil, _rps.ConstrucaoCivil);

                // CodigoObra and Art are strings, and GetValue's default branch calls ToString on
                // the value, so both must be non-null when the object is set.
                dados.GetValue("CodigoObra", "CodigoObra");
                dados.GetValue("Art", "Art");
            }
        } 
        #endregion
    }
}
