/*
 * A serializable holder for three strings, each a get/set property over a private field with no
 * validation.
 */
using System;

namespace NF_e_lib
{
    /// <summary>
    /// [Serializable] lets the runtime serialize all three private fields.
    /// </summary>
    [Serializable]
    public class Exportacao
    {
        private string _uf_embarq;
        private string _local_embarq;
        private string _local_despacho;

        public string Uf_Embarq { get { return _uf_embarq; } set { _uf_embarq = value; } }
        public string Local_Embarq { get { return _local_embarq; } set { _local_embarq = value; } }
        public string Local_Despacho { get { return _local_despacho; } set { _local_despacho = value; } }
    }
}
