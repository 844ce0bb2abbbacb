/*
 * Holds one RPS and writes it as XML for a DSF lot. LoteNFSe keeps the RPS in its list and reads
 * ValorServicos and ValorDeducoes for the lot header totals. It then calls Gravar once per RPS
 * under the Lote element. Gravar computes the SHA-1 Assinatura from those same sums, so every item
 * and deduction must be added before the lot document is built. After a send or a query, LoteNFSe
 * sets RetNFSe to the authorized NFS-e whose NumeroRps matches NumeroRPS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Recibo provisório de serviços no layout DSF, substituído pela prefeitura por uma NFS-e.
	/// </summary>
	public class RPS
	{
		/// <summary>
		/// Items enter only through AddItensRps and are written as Item elements in the order they
		/// were added.
		/// </summary>
		private List<ItemRPS> _itens = new List<ItemRPS>();

		public int RemessaID { get; set; }
		public int NFID { get; set; }
		public string InscricaoMunicipalPrestador { get; set; }
		public string RazaoSocialPrestador { get; set; }
		public string TipoRPS { get; set; }
		public string SerieRPS { get; set; }
		public int NumeroRPS { get; set; }
		public int NumeroNFSe { get; set; }
		public DateTime DataEmissaoRPS { get; set; }
		public string SituacaoRPS { get; set; }
		public string SerieRPSSubstituido { get; set; }
		public int NumeroRPSSubstituido { get; set; }
		public int NumeroNFSeSubstituido { get; set; }
		public DateTime DataEmissaoRPSSubstituido { get; set; }
		public string SeriePrestacao { get; set; }
		public string InscricaoMunicipalTomador { get; set; }
		public string CpfCnpjTomador { get; set; }
		public string RazaoSocialTomador { get; set; }
		public string TipoLogradouroTomador { get; set; }
		public string LogradouroTomador { get; set; }
		public string NumeroEnderecoTomador { get; set; }
		public string TipoBairroTomador { get; set; }
		public string BairroTomador { get; set; }
		public string CidadeTomador { get; set; }
		public string CidadeTomadorDescricao { get; set; }
		public string CepTomador { get; set; }
		public string EmailTomador { get; set; }
		public string UFTomador { get; set; }
		public string CodigoAtividade { get; set; }
		public decimal AliquotaAtividade { get; set; }
		/// <summary>
		/// A = a receber, R = retido na fonte.
		/// </summary>
		public string TipoRecolhimento { get; set; }
		public string MunicipioPrestacao { get; set; }
		public string MunicipioPrestacaoDescricao { get; set; }
		public string Operacao { get; set; }
		public string Tributacao { get; set; }
		public decimal ValorPIS { get; set; }
		public decimal ValorCOFINS { get; set; }
		public decimal ValorINSS { get; set; }
		public decimal ValorIR { get; set; }
		public decimal ValorCSLL { get; set; }
		public decimal AliquotaPIS { get; set; }
		public decimal AliquotaCONFINS { get; set; }
		public decimal AliquotaINSS { get; set; }
		public decimal AliquotaIR { get; set; }
		public decimal AliquotaCSLL { get; set; }
		public string DescricaoRPS { get; set; }
		public string DddPrestador { get; set; }
		public string TelefonePrestador { get; set; }
		public string DddTomador { get; set; }
		public string TelefoneTomador { get; set; }
		public string MotCancelamento { get; set; }
		public decimal ValorTotalRPS { get; set; }
		public decimal AliquotaIIS { get; set; }
		public decimal ValorTotalBaseCalc { get; set; }
		public decimal ValorTotalISS { get; set; }
		public InfoAdicionais OutrasInfo { get; set; }
		public List<DeducaoRPS> DeducoesRps { get; set; }

		/// <summary>
		/// NFS-e autorizada para este RPS no último retorno da prefeitura (null enquanto não houver).
		/// </summary>
		public NFSeRetorno RetNFSe { get; set; }

		public RPS()
		{
			// DeducoesRps starts empty, not null, because ValorDeducoes and Gravar both enumerate
			// it; assigning null later makes both throw.
			DeducoesRps = new List<DeducaoRPS>();
		}

		public void AddItensRps(ItemRPS item)
		{
			_itens.Add(item);
		}

		/// <summary>
		/// Returns the internal list itself, not a copy, so changes made through it change the
		/// totals and the signature.
		/// </summary>
		public IEnumerable<ItemRPS> GetItensRps()
		{
			return _itens;
		}

		/// <summary>
		/// Sums each item's ValorTotal as given, without using Quantidade or ValorUnitario; an RPS
		/// with no items gives 0.
		/// </summary>
		internal decimal ValorServicos
		{
			get { return _itens.Sum(i => i.ValorTotal); }
		}

		/// <summary>
		/// Sums ValorDeduzir over the deductions, without using PercentualDeduzir or
		/// ValorTotalReferencia; no deductions gives 0.
		/// </summary>
		internal decimal ValorDeducoes
		{
			get { return DeducoesRps.Sum(d => d.ValorDeduzir); }
		}

		/// <summary>
		/// Hash SHA-1 que a prefeitura confere em cada RPS: inscrição, série, número, data, tributação, situação,
		/// retenção, valor (serviços menos deduções), deduções, atividade e CPF/CNPJ do tomador, em posições fixas.
		/// </summary>
		internal string GetAssinatura()
		{
			// Builds the key from fixed-width fields. The IM is zero-padded to 11, so 12345
			// becomes 00000012345, and the series is space-padded to 5. The number is zero-padded
			// to 12, so 123 becomes 000000000123, and the date is yyyyMMdd. Tributação is padded
			// to 2, and the retention flag is S for R and N for anything else, including A or
			// null. Items totaling 150.00 with a 30.00 deduction pass 120.00 and 30.00 to
			// Centavos. Padding never truncates, so a longer value shifts every later field.
			string chave = Dsf.Digitos(InscricaoMunicipalPrestador).PadLeft(11, '0')
				+ (SerieRPS ?? "").PadRight(5)
				+ NumeroRPS.ToString().PadLeft(12, '0')
				+ DataEmissaoRPS.ToString("yyyyMMdd", Dsf.Cultura)
				+ (Tributacao ?? "").PadRight(2)
				+ SituacaoRPS
				+ (TipoRecolhimento == "R" ? "S" : "N")
				+ Dsf.Centavos(ValorServicos - ValorDeducoes)
				+ Dsf.Centavos(ValorDeducoes)
				+ (CodigoAtividade ?? "").PadLeft(10, '0')
				+ Dsf.Digitos(CpfCnpjTomador).PadLeft(14, '0');

			// ASCII encoding turns any non-ASCII character into '?', so accented text in the
			// series or tributação changes the hash. The 20-byte digest becomes 40 lowercase hex
			// characters.
			using (SHA1 sha = SHA1.Create())
			{
				return string.Concat(sha.ComputeHash(Encoding.ASCII.GetBytes(chave)).Select(b => b.ToString("x2")));
			}
		}

		/// <summary>
		/// Grava o elemento RPS no lote, na ordem do layout DSF.
		/// </summary>
		internal void Gravar(XmlElement lote)
		{
			// The Id is "rps" plus the number, for example rps42, so two RPS with the same number
			// in one lot get the same Id.
			XmlElement rps = Dsf.Add(lote, "RPS", null);
			rps.SetAttribute("Id", "rps" + NumeroRPS);
			// Without OutrasInfo a new empty InfoAdicionais is used, so the three optional fields
			// below are all null.
			InfoAdicionais info = OutrasInfo ?? new InfoAdicionais();

			// The signature is computed at write time from the same item and deduction sums that
			// the lot header uses, so the two agree for this lot.
			Dsf.Add(rps, "Assinatura", GetAssinatura());
			// Elements follow the layout order, so moving a line changes the element order in the
			// XML sent to the service.
			Dsf.Add(rps, "InscricaoMunicipalPrestador", InscricaoMunicipalPrestador);
			Dsf.Add(rps, "RazaoSocialPrestador", RazaoSocialPrestador);
			Dsf.Add(rps, "TipoRPS", TipoRPS);
			Dsf.Add(rps, "SerieRPS", SerieRPS);
			Dsf.Add(rps, "NumeroRPS", NumeroRPS.ToString());
			Dsf.Add(rps, "DataEmissaoRPS", Dsf.DataHora(DataEmissaoRPS));
			Dsf.Add(rps, "SituacaoRPS", SituacaoRPS);
			Dsf.Add(rps, "SerieRPSSubstituido", SerieRPSSubstituido);
			// Substitution numbers that were never set are written as 0, not left out.
			Dsf.Add(rps, "NumeroRPSSubstituido", NumeroRPSSubstituido.ToString());
			Dsf.Add(rps, "NumeroNFSeSubstituida", NumeroNFSeSubstituido.ToString());
			Dsf.Add(rps, "DataEmissaoNFSeSubstituida", Dsf.Data(DataEmissaoRPSSubstituido));
			Dsf.Add(rps, "SeriePrestacao", SeriePrestacao);
			Dsf.Add(rps, "InscricaoMunicipalTomador", InscricaoMunicipalTomador);
			Dsf.Add(rps, "CPFCNPJTomador", CpfCnpjTomador);
			Dsf.Add(rps, "RazaoSocialTomador", RazaoSocialTomador);
			Dsf.AddOpcional(rps, "DocTomadorEstrangeiro", info.DocTomadorEstrangeiro);
			Dsf.Add(rps, "TipoLogradouroTomador", TipoLogradouroTomador);
			Dsf.Add(rps, "LogradouroTomador", LogradouroTomador);
			Dsf.Add(rps, "NumeroEnderecoTomador", NumeroEnderecoTomador);
			Dsf.AddOpcional(rps, "ComplementoEnderecoTomador", info.ComplementoEnderecoTomador);
			Dsf.Add(rps, "TipoBairroTomador", TipoBairroTomador);
			Dsf.Add(rps, "BairroTomador", BairroTomador);
			Dsf.Add(rps, "CidadeTomador", CidadeTomador);
			Dsf.Add(rps, "CidadeTomadorDescricao", CidadeTomadorDescricao);
			Dsf.Add(rps, "CEPTomador", CepTomador);
			Dsf.Add(rps, "EmailTomador", EmailTomador);
			Dsf.Add(rps, "CodigoAtividade", CodigoAtividade);
			Dsf.Add(rps, "AliquotaAtividade", Dsf.Valor(AliquotaAtividade));
			Dsf.Add(rps, "TipoRecolhimento", TipoRecolhimento);
			Dsf.Add(rps, "MunicipioPrestacao", MunicipioPrestacao);
			Dsf.Add(rps, "MunicipioPrestacaoDescricao", MunicipioPrestacaoDescricao);
			Dsf.Add(rps, "Operacao", Operacao);
			Dsf.Add(rps, "Tributacao", Tributacao);
			Dsf.Add(rps, "ValorPIS", Dsf.Valor(ValorPIS));
			Dsf.Add(rps, "ValorCOFINS", Dsf.Valor(ValorCOFINS));
			Dsf.Add(rps, "ValorINSS", Dsf.Valor(ValorINSS));
			Dsf.Add(rps, "ValorIR", Dsf.Valor(ValorIR));
			Dsf.Add(rps, "ValorCSLL", Dsf.Valor(ValorCSLL));
			Dsf.Add(rps, "AliquotaPIS", Dsf.Valor(AliquotaPIS));
			Dsf.Add(rps, "AliquotaCOFINS", Dsf.Valor(AliquotaCONFINS));
			Dsf.Add(rps, "AliquotaINSS", Dsf.Valor(AliquotaINSS));
			Dsf.Add(rps, "AliquotaIR", Dsf.Valor(AliquotaIR));
			Dsf.Add(rps, "AliquotaCSLL", Dsf.Valor(AliquotaCSLL));
			Dsf.Add(rps, "DescricaoRPS", DescricaoRPS);
			Dsf.Add(rps, "DDDPrestador", DddPrestador);
			Dsf.Add(rps, "TelefonePrestador", TelefonePrestador);
			Dsf.Add(rps, "DDDTomador", DddTomador);
			Dsf.Add(rps, "TelefoneTomador", TelefoneTomador);
			Dsf.Add(rps, "MotCancelamento", MotCancelamento);
			Dsf.AddOpcional(rps, "CpfCnpjIntermediario", info.CpfCnpjIntermediario);

			// Deducoes and Itens are always written, and stay empty elements when their lists are
			// empty.
			XmlElement deducoes = Dsf.Add(rps, "Deducoes", null);
			foreach (DeducaoRPS d in DeducoesRps)
			{
				XmlElement deducao = Dsf.Add(deducoes, "Deducao", null);
				Dsf.Add(deducao, "DeducaoPor", d.DeducaoPor);
				Dsf.Add(deducao, "TipoDeducao", d.TipoDeducao);
				Dsf.Add(deducao, "CPFCNPJReferencia", d.CpfCnpjReferencia);
				Dsf.Add(deducao, "NumeroNFReferencia", d.NumeroNFReferencia.ToString());
				Dsf.Add(deducao, "ValorTotalReferencia", Dsf.Valor(d.ValorTotalReferencia));
				Dsf.Add(deducao, "PercentualDeduzir", Dsf.Valor(d.PercentualDeduzir));
				Dsf.Add(deducao, "ValorDeduzir", Dsf.Valor(d.ValorDeduzir));
			}

			XmlElement itens = Dsf.Add(rps, "Itens", null);
			foreach (ItemRPS i in _itens)
			{
				XmlElement item = Dsf.Add(itens, "Item", null);
				Dsf.Add(item, "DiscriminacaoServico", i.DiscriminacaoServico);
				Dsf.Add(item, "Quantidade", Dsf.Valor(i.Quantidade));
				Dsf.Add(item, "ValorUnitario", Dsf.Valor(i.ValorUnitario));
				Dsf.Add(item, "ValorTotal", Dsf.Valor(i.ValorTotal));
			}
		}
	}
}
