/*
 * Exception type with the usual empty and message constructors, thrown by the card-reading code.
 */
using System;

namespace FelicaPointManagerLite
{
    /// <summary>
    /// カードリーダーやパネルの処理で発生する例外です。
    /// </summary>
    public class FelimsException : Exception
    {
        public FelimsException()
        {
        }

        public FelimsException(string message)
            : base(message)
        {
        }
    }
}
