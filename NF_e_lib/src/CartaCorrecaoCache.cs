/*
 * Serializable record of a correction letter's issuer CNPJ, id, error text and status code.
 */
using System;

namespace NF_e_lib
{
	[Serializable]
	public class CartaCorrecaoCache
	{
		
        public string CNPJEmitente;
        public int id;
        public string Erro;
        public int Status;
        
		public CartaCorrecaoCache()
		{
		}
	}
}
