/*
 * Round-trip tests for NF-e and Carta de Correção documents. Each test starts from the fixed XML a
 * company server would send and parses it into the library's model. It then re-serializes the
 * model, signs it with a certificate found by subject name, and checks schema validation and the
 * XML-DSig signature. Finally it parses the output again and compares the values. Each test
 * instance switches the thread culture to pt-BR in the constructor and restores it in Dispose, so
 * decimal and date handling runs under the program's culture.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using NF_e_lib;
using NF_e_lib.CartadeCorrecao;
using NF_e_lib.SEFAZ;
using Xunit;

namespace NFe.Tests
{
    public class NFeLibTests : IDisposable
    {
        /// <summary>
        /// A 44-digit access key whose last digit is 9, the same value as cDV in the sample note;
        /// tests that replace this last digit get a key that no longer matches the note.
        /// </summary>
        const string Chave = "35240511222333000181550010000012341123456789";
        const string Ns = "http://www.portalfiscal.inf.br/nfe";
        /// <summary>
        /// Captured when the field initializer runs, before the constructor changes the culture, so
        /// Dispose can put back whatever culture the test runner had.
        /// </summary>
        readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;

        // O programa roda em pt-BR
        public NFeLibTests() { Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR"); }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = _cultura; }

        /// <summary>
        /// The "zzz" specifier writes the machine's local UTC offset, so the text varies by time
        /// zone; assertions compare against DateTime.Parse of this same string rather than a
        /// literal.
        /// </summary>
        static readonly string Emissao = new DateTime(2024, 5, 10, 10, 0, 0).ToString("yyyy-MM-ddTHH:mm:sszzz");

        // NF-e 3.10 como o servidor da empresa a envia (sem assinatura)
        internal static readonly string NotaServidor = ("<?xml version=\"1.0\" encoding=\"utf-8\"?><NFe xmlns=\"" + Ns + "\"><infNFe versao=\"3.10\" Id=\"NFe" + Chave + "\">" +
            "<ide><cUF>35</cUF><cNF>12345678</cNF><natOp>VENDA DE MERCADORIA</natOp><indPag>1</indPag><mod>55</mod><serie>1</serie><nNF>1234</nNF><dhEmi>EMISSAO</dhEmi><dhSaiEnt>EMISSAO</dhSaiEnt><tpNF>1</tpNF><idDest>2</idDest><cMunFG>3550308</cMunFG><tpImp>1</tpImp><tpEmis>1</tpEmis><cDV>9</cDV><tpAmb>2</tpAmb><finNFe>1</finNFe><indFinal>0</indFinal><indPres>1</indPres><procEmi>0</procEmi><verProc>0.1</verProc><NFref><refNF><cUF>35</cUF><AAMM>2404</AAMM><CNPJ>99888777000166</CNPJ><mod>01</mod><serie>2</serie><nNF>000000777</nNF></refNF></NFref></ide>" +
            "<emit><CNPJ>11222333000181</CNPJ><xNome>EMPRESA TESTE LTDA</xNome><xFant>TESTE</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xCpl>SALA 2</xCpl><xBairro>CENTRO</xBairro><cMun>3550308</cMun><xMun>SAO PAULO</xMun><UF>SP</UF><CEP>01001000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais><fone>1133334444</fone></enderEmit><IE>111222333444</IE><IM>12345</IM><CNAE>4530701</CNAE><CRT>3</CRT></emit>" +
            "<dest><CNPJ>99888777000166</CNPJ><xNome>CLIENTE LTDA</xNome><enderDest><xLgr>AV BRASIL</xLgr><nro>S/N</nro><xBairro>JARDIM</xBairro><cMun>3304557</cMun><xMun>RIO DE JANEIRO</xMun><UF>RJ</UF><CEP>20000000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais></enderDest><indIEDest>1</indIEDest><IE>12345678</IE><email>cliente@teste.com</email></dest>" +
            "<det nItem=\"1\"><prod><cProd>P1</cProd><cEAN></cEAN><xProd>PARAFUSO</xProd><NCM>73181500</NCM><CFOP>6102</CFOP><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>10.500000000</vUnCom><vProd>21.00</vProd><cEANTrib></cEANTrib><uTrib>UN</uTrib><qTrib>2.0000</qTrib><vUnTrib>10.500000000</vUnTrib><indTot>1</indTot></prod>" +
            "<imposto><vTotTrib>5.00</vTotTrib><ICMS><ICMS00><orig>0</orig><CST>00</CST><modBC>3</modBC><vBC>21.00</vBC><pICMS>12.00</pICMS><vICMS>2.52</vICMS></ICMS00></ICMS><IPI><cEnq>999</cEnq><IPITrib><CST>50</CST><vBC>21.00</vBC><pIPI>10.00</pIPI><vIPI>2.10</vIPI></IPITrib></IPI>" +
            "<PIS><PISAliq><CST>01</CST><vBC>21.00</vBC><pPIS>1.65</pPIS><vPIS>0.35</vPIS></PISAliq></PIS><COFINS><COFINSAliq><CST>01</CST><vBC>21.00</vBC><pCOFINS>7.60</pCOFINS><vCOFINS>1.60</vCOFINS></COFINSAliq></COFINS></imposto></det>" +
            "<det nItem=\"2\"><prod><cProd>P2</cProd><cEAN></cEAN><xProd>PORCA</xProd><NCM>73181600</NCM><CFOP>6403</CFOP><uCom>CX</uCom><qCom>1.0000</qCom><vUnCom>100.000000000</vUnCom><vProd>100.00</vProd><cEANTrib></cEANTrib><uTrib>CX</uTrib><qTrib>1.0000</qTrib><vUnTrib>100.000000000</vUnTrib><indTot>1</indTot></prod>" +
            "<imposto><ICMS><ICMS10><orig>1</orig><CST>10</CST><modBC>3</modBC><vBC>100.00</vBC><pICMS>12.00</pICMS><vICMS>12.00</vICMS><modBCST>4</modBCST><pMVAST>40.00</pMVAST><pRedBCST>10.00</pRedBCST><vBCST>126.00</vBCST><pICMSST>18.00</pICMSST><vICMSST>10.68</vICMSST></ICMS10></ICMS>" +
            "<PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto><infAdProd>LOTE 7</infAdProd></det>" +
            "<total><ICMSTot><vBC>121.00</vBC><vICMS>14.52</vICMS><vICMSDeson>0.00</vICMSDeson><vBCST>126.00</vBCST><vST>10.68</vST><vProd>121.00</vProd><vFrete>0.00</vFrete><vSeg>0.00</vSeg><vDesc>0.00</vDesc><vII>0.00</vII><vIPI>2.10</vIPI><vPIS>0.35</vPIS><vCOFINS>1.60</vCOFINS><vOutro>0.00</vOutro><vNF>133.78</vNF><vTotTrib>5.00</vTotTrib></ICMSTot><ISSQNtot><vServ>10.00</vServ><dCompet>2024-05-10</dCompet></ISSQNtot></total>" +
            "<transp><modFrete>0</modFrete><transporta><CNPJ>55444333000122</CNPJ><xNome>TRANSPORTES SA</xNome><IE>998877</IE><xEnder>RUA B 1</xEnder><xMun>CAMPINAS</xMun><UF>SP</UF></transporta><vol><qVol>3</qVol><esp>CAIXA</esp><pesoL>1.500</pesoL><pesoB>2.250</pesoB><lacres><nLacre>L1</nLacre></lacres><lacres><nLacre>L2</nLacre></lacres></vol></transp>" +
            "<cobr><fat><nFat>1234</nFat><vOrig>133.78</vOrig><vLiq>133.78</vLiq></fat></cobr><compra><xPed>PED-9</xPed></compra><infAdic><infCpl>PEDIDO 9 DO CLIENTE</infCpl></infAdic></infNFe></NFe>").Replace("EMISSAO", Emissao);

        // Carta de correção como o servidor da empresa a envia (com idcarta e UF, que não vão à SEFAZ)
        internal static readonly string CartaServidor = "<evento versao=\"1.00\" xmlns=\"" + Ns + "\"><infEvento Id=\"ID110110" + Chave + "01\"><cOrgao>35</cOrgao><tpAmb>2</tpAmb><CNPJ>11222333000181</CNPJ><chNFe>" + Chave + "</chNFe>" +
            "<dhEvento>" + Emissao + "</dhEvento><tpEvento>110110</tpEvento><nSeqEvento>1</nSeqEvento><verEvento>1.00</verEvento><idcarta>77</idcarta><UF>SP</UF><detEvento versao=\"1.00\"><descEvento>Carta de Correção</descEvento>" +
            "<xCorrecao>Onde se lê 3 volumes, leia-se 4 volumes</xCorrecao><xCondUso>A Carta de Correção é disciplinada pelo § 1º-A do art. 7º do Convênio S/N</xCondUso></detEvento></infEvento></evento>";

        /// <summary>
        /// Loads text into a fresh XmlDocument; LoadXml throws on malformed input, which fails the
        /// test at that point.
        /// </summary>
        static XmlDocument Xml(string texto) { var doc = new XmlDocument(); doc.LoadXml(texto); return doc; }

        /// <summary>
        /// Returns whatever the library finds for this subject string; the tests that sign assert
        /// or use it as non-null before signing.
        /// </summary>
        static X509Certificate2 Certificado() => new NFeLib().FindCertBySubjectName("EMPRESA TESTE LTDA:11222333000181");

        /// <summary>
        /// Requires exactly one ds:Signature element in the whole document, so a duplicated or
        /// missing signature fails before verification. CheckSignature with true checks only the
        /// signature value against the certificate's key and skips certificate-chain validation.
        /// </summary>
        static void AssinaturaConfere(XmlDocument doc, X509Certificate2 cert)
        {
            var assinaturas = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            Assert.Equal(1, assinaturas.Count);
            var signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)assinaturas[0]);
            Assert.True(signed.CheckSignature(cert, true));
        }

        /// <summary>
        /// XPath 1.0 has no default namespace, so elements in the NF-e namespace can only be
        /// matched through a bound prefix; without it the query would return null. Only the first
        /// infNFe in document order is returned.
        /// </summary>
        static XmlNode InfNFe(XmlDocument doc)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("nfe", Ns);
            return doc.SelectSingleNode("//nfe:infNFe", ns);
        }

        [Fact]
        public void NotaDoServidorSaiAssinadaValidaEVoltaComOsMesmosValores()
        {
            X509Certificate2 cert = Certificado();
            Assert.NotNull(cert);
            // Parsing the server text gives the model object that every later serialization in
            // this test starts from.
            NF_e_lib.NFe nfe = new NFeSerializer(Xml(NotaServidor)).NFe;

            var serializer = new NFeSerializer(nfe, cert, false, false, "3.10");
            XmlDocument assinado = serializer.Document;

            // An empty string from Validate means no schema or signature errors were reported.
            Assert.Equal("", serializer.Validate());
            AssinaturaConfere(assinado, cert);
            // o que foi assinado é, campo a campo, o que o servidor mandou
            Assert.Equal(InfNFe(Xml(NotaServidor)).OuterXml, InfNFe(assinado).OuterXml);

            InfoNFe lida = new NFeSerializer(assinado).NFe.InfoNfe;
            Assert.Equal(Chave, lida.Identificacao.Chave);
            // Read from cDV; it agrees with the last digit of Chave.
            Assert.Equal(9, lida.Identificacao.Digito_Verificador);
            Assert.Equal(12345678, lida.Identificacao.Codigo);
            Assert.Equal(eAmbiente.Homologacao, lida.Identificacao.Ambiente);
            Assert.Equal("SP", lida.Identificacao.Uf);
            Assert.Equal(DateTime.Parse(Emissao), lida.Identificacao.Emissao);
            Assert.Equal("SALA 2", lida.Emitente.Endereco.Complemento);
            Assert.Equal(10.5m, lida.Produtos[0].Produto.Valor_unitario);
            Assert.Equal(eCST_IPI.SaidaTributada, lida.Produtos[0].IPI.CST);
            // Item 2's totals follow from its own fields: ICMS ST base 100 × 1.40 (MVA) × 0.90
            // (10% reduction) = 126.00, and 126 × 18% = 22.68 minus own ICMS 12.00 = 10.68.
            Assert.Equal(eTributacaoICMS.ICMS_ST, lida.Produtos[1].ICMS.CST);
            Assert.Equal(eModalidadeBCST.MargemValorAgregado, lida.Produtos[1].ICMS.Modalidade_ST);
            Assert.Equal(10m, lida.Produtos[1].ICMS.Perc_Reducao_Base_ST);
            Assert.Equal(eCST_PIS.IsentaContribuicao, lida.Produtos[1].PIS.CST);
            // The note total is products 121.00 + ST 10.68 + IPI 2.10 = 133.78.
            Assert.Equal(133.78m, lida.Totais.ICMS.Total_NF);
            Assert.Equal(new DateTime(2024, 5, 10), lida.Totais.ISSQN.Data_prestacao);
            Assert.Equal(2.25m, lida.Transporte.Volume[0].Peso_Bruto);
            // The two separate lacres groups in one vol are collected into a single list, in
            // document order.
            Assert.Equal(new[] { "L1", "L2" }, lida.Transporte.Volume[0].Lacres);
            Assert.Equal("PED-9", lida.Compra.Info_Pedido);
            Assert.Equal(777, lida.Identificacao.Referencia_nf[0].Numero);
            Assert.Equal("SP", lida.Identificacao.Referencia_nf[0].Uf);
            // The sample has only a paper-note reference (refNF), so the NF-e reference list is
            // empty, not null.
            Assert.Empty(lida.Identificacao.Referencia_nfe);

            // duas NF-e referenciadas voltam as duas, cada referência no seu NFref
            nfe.InfoNfe.Identificacao.Referencia_nfe.AddRange(new[] { Chave, Chave });
            var referencias = new NFeSerializer(nfe, cert, false, false, "3.10");
            Assert.Equal("", referencias.Validate());
            // One refNF plus the two added keys gives three NFref elements, each reference in its
            // own group; reading back yields exactly the two NF-e keys.
            Assert.Equal(3, referencias.Document.GetElementsByTagName("NFref").Count);
            Assert.Equal(2, new NFeSerializer(Xml(referencias.Document.OuterXml)).NFe.InfoNfe.Identificacao.Referencia_nfe.Count);
        }

        [Fact]
        public void NotaSemChaveGanhaChaveEDigitoCalculados()
        {
            NF_e_lib.NFe nfe = new NFeSerializer(Xml(NotaServidor)).NFe;
            // The key and check digit are cleared so the serializer has to rebuild both from the
            // ide and emit fields.
            nfe.InfoNfe.Identificacao.Chave = "";
            nfe.InfoNfe.Identificacao.Digito_Verificador = 0;

            // Serializes without a certificate and re-parses the output text so the assertions see
            // the document as a reader would.
            XmlDocument doc = Xml(new NFeSerializer(nfe, null, true, false, "3.10").Document.OuterXml);

            Assert.Equal("NFe" + Chave, ((XmlElement)InfNFe(doc)).GetAttribute("Id"));
            Assert.Equal("9", InfNFe(doc)["ide"]["cDV"].InnerText);
            // The model object itself is changed by serialization, gaining a barcode value.
            Assert.NotNull(nfe.InfoNfe.Identificacao.CodigoBarra);
        }

        [Fact]
        public void ValidacaoRecusaNotaSemAssinaturaOuSemGrupoObrigatorio()
        {
            X509Certificate2 cert = Certificado();
            NF_e_lib.NFe nfe = new NFeSerializer(Xml(NotaServidor)).NFe;
            var validador = new NFeSerializer("3.10");

            // The unsigned note must be rejected; only a non-empty message is checked, not its
            // content.
            Assert.NotEqual("", validador.Validate(new NFeSerializer(nfe, null, false, false, "3.10").Document, ""));

            XmlDocument assinado = new NFeSerializer(nfe, cert, false, false, "3.10").Document;
            XmlNode infNFe = InfNFe(assinado);
            // transp is removed after signing, so the message checked next has to come from the
            // missing mandatory group.
            infNFe.RemoveChild(infNFe["transp"]);
            Assert.Contains("transp", validador.Validate(assinado, ""));
        }

        [Fact]
        public void ProtocoloDoRetornoDoLoteEDaConsultaViraNfeProc()
        {
            X509Certificate2 cert = Certificado();
            NF_e_lib.NFe nfe = new NFeSerializer(Xml(NotaServidor)).NFe;
            XmlDocument assinado = new NFeSerializer(nfe, cert, false, false, "3.10").Document;
            // The protNFe template has no xmlns; once placed inside the wrapper elements below, it
            // inherits their default NF-e namespace.
            string prot = "<protNFe versao=\"3.10\"><infProt><tpAmb>2</tpAmb><verAplic>SP_NFE</verAplic><chNFe>{0}</chNFe><dhRecbto>2024-05-10T10:05:00-03:00</dhRecbto><nProt>{1}</nProt><digVal>abc=</digVal><cStat>{2}</cStat><xMotivo>{3}</xMotivo></infProt></protNFe>";
            // Same key with the last digit changed to 0 and status 302, so this protocol belongs
            // to a different note.
            string outra = string.Format(prot, Chave.Substring(0, 43) + "0", "135240000000001", 302, "Uso Denegado");

            // The lot response holds two protocols, the foreign denied one first; the assertions
            // require the one whose chNFe matches this note to be chosen.
            nfe.InfoNfe.SetProtocolo(Xml("<retConsReciNFe versao=\"3.10\" xmlns=\"" + Ns + "\"><tpAmb>2</tpAmb><cStat>104</cStat>" + outra + string.Format(prot, Chave, "135240000000002", 100, "Autorizado o uso da NF-e") + "</retConsReciNFe>"));
            Assert.True(nfe.InfoNfe.Protocolo.Autorizada);
            Assert.Equal("135240000000002", nfe.InfoNfe.Protocolo.Numero_Protocolo);

            // Combines the signed note with the chosen infProt into a distribution document;
            // re-parsing its text must set Distribuicao and keep the protocol number.
            XmlDocument proc = NFeSerializer.GetNFeDistribuicao(assinado, nfe.InfoNfe.Protocolo.InfProt);
            var leitor = new NFeSerializer(Xml(proc.OuterXml));
            Assert.True(leitor.Distribuicao);
            Assert.Equal("135240000000002", leitor.NFe.InfoNfe.Protocolo.Numero_Protocolo);
            // The signature must still verify after the note has been embedded in nfeProc and
            // reloaded from text.
            AssinaturaConfere(Xml(proc.OuterXml), cert);

            // A query response replaces the earlier protocol; status 110 is read as not authorized
            // while the number is taken from this newer protocol.
            nfe.InfoNfe.SetProtocolo(Xml("<retConsSitNFe versao=\"3.10\" xmlns=\"" + Ns + "\"><tpAmb>2</tpAmb><cStat>110</cStat>" + string.Format(prot, Chave, "135240000000003", 110, "Uso Denegado") + "</retConsSitNFe>"));
            Assert.False(nfe.InfoNfe.Protocolo.Autorizada);
            Assert.Equal(110, nfe.InfoNfe.Protocolo.Status_Protocolo);
            Assert.Equal("135240000000003", nfe.InfoNfe.Protocolo.InfProt["nProt"].InnerText);
        }

        [Fact]
        public void CartaDeCorrecaoDoServidorSaiAssinadaValidaEVoltaComOsMesmosValores()
        {
            X509Certificate2 cert = Certificado();
            CartaCorrecao cc = new CCSerializer(Xml(CartaServidor)).CC;
            // The server-only idcarta value is read into the model's id.
            Assert.Equal(77, cc.InfoCC.id);

            // Re-serializes with the certificate and version 1.00; the last argument is passed as
            // null.
            var serializer = new CCSerializer(cc, cert, "1.00", null);

            // Validate here returns a bool, unlike the string result of the NF-e serializer.
            Assert.True(serializer.Validate());
            AssinaturaConfere(serializer.Document, cert);
            InfoCC lida = new CCSerializer(serializer.Document).CC.InfoCC;
            Assert.Equal(Chave, lida.Chave);
            Assert.Equal(1, lida.CodSequenciaEvento);
            Assert.Equal(110110, lida.Evento);
            Assert.Equal(35, lida.Orgao);
            Assert.Equal(eAmbiente.Homologacao, lida.Ambiente);
            Assert.Equal(DateTime.Parse(Emissao), lida.DataEmissao);
            // Correction and usage-condition texts, including accented characters, must survive
            // serialization unchanged.
            Assert.Equal(cc.InfoCC.Correcao, lida.Correcao);
            Assert.Equal(cc.InfoCC.CondUso, lida.CondUso);

            cc.InfoCC.Correcao = "curta";
            // A five-character correction text makes the re-serialized event fail validation.
            Assert.False(new CCSerializer(cc, cert, "1.00", null).Validate());
        }

        [Fact]
        public void ProtocoloDaCartaEODaSuaChaveESequencia()
        {
            CartaCorrecao cc = new CCSerializer(Xml(CartaServidor)).CC;
            // The retEvento template takes status, sequence and protocol number; like protNFe it
            // relies on the wrapper's default namespace.
            string ret = "<retEvento versao=\"1.00\"><infEvento><tpAmb>2</tpAmb><verAplic>SP</verAplic><cOrgao>35</cOrgao><cStat>{0}</cStat><xMotivo>x</xMotivo><chNFe>" + Chave + "</chNFe><tpEvento>110110</tpEvento><nSeqEvento>{1}</nSeqEvento><dhRegEvento>2024-05-10T11:00:00-03:00</dhRegEvento><nProt>{2}</nProt></infEvento></retEvento>";

            // The response lists a rejected event (status 573, sequence 2) before the accepted one
            // (status 135, sequence 1); the loaded letter has nSeqEvento 1, so only the second
            // matches both key and sequence.
            cc.InfoCC.SetProtocolo(Xml("<retEnvEvento versao=\"1.00\" xmlns=\"" + Ns + "\"><idLote>5</idLote><tpAmb>2</tpAmb><cStat>128</cStat>" + string.Format(ret, 573, 2, "1") + string.Format(ret, 135, 1, "135240000000009") + "</retEnvEvento>"));

            Assert.True(cc.InfoCC.Protocolo.Autorizada);
            Assert.Equal("135240000000009", cc.InfoCC.Protocolo.Numero_Protocolo);
        }
    }
}
