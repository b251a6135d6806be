/*
 * Wraps a native PaSoRi reader library through P/Invoke. The constructor opens and initializes a
 * reader handle. polling asks the reader for any card in range and keeps the card handle it
 * returns, and getIDm reads that card's 8-byte IDm as a hex string. The two handles are shared
 * state: polling replaces the card handle, getIDm depends on it, and Dispose releases both. Calls
 * must run in the order constructor, polling, getIDm, with Dispose or the finalizer last.
 */
using System;
using System.Runtime.InteropServices;
using FelicaPointManagerLite;

namespace FelicaLib
{
    public class Felica : IDisposable
    {
        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr pasori_open(string dummy);

        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void pasori_close(IntPtr p);

        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int pasori_init(IntPtr p);

        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr felica_polling(IntPtr p, ushort systemcode, byte rfu, byte time_slot);

        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void felica_free(IntPtr f);

        [DllImport("felicaPasori.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void felica_getidm(IntPtr f, byte[] data);

        /// <summary>
        /// Return codes of polling and getIDm: 0 for success, and -1 when no card handle is held.
        /// </summary>
        const short RETCODE0 = 0;
        const short RETERRCD = -1;

        /// <summary>
        /// Reader handle from pasori_open. Zero means not open or already closed, and Dispose
        /// relies on this to avoid closing it twice.
        /// </summary>
        private IntPtr pasorip = IntPtr.Zero;
        /// <summary>
        /// Card handle from the latest felica_polling, zero when no card answered. getIDm refuses
        /// to read while it is zero.
        /// </summary>
        private IntPtr felicap = IntPtr.Zero;

        public Felica()
        {
            // Failures leave through the catch blocks below, and each adds another "Felica Felica
            // " prefix. An init failure therefore reaches the caller as a FelimsException reading
            // "Felica Felica Felica Felica PaSoRiに接続できません". A missing or unloadable DLL shows up
            // at the pasori_open call as an ordinary exception and is rethrown as a plain
            // Exception.
            try
            {
                //PaSoRiをオープンする
                pasorip = pasori_open(null);
                if (pasorip == IntPtr.Zero)
                {
                    throw new FelimsException("Felica " + "Felica felicaPasori.dllが開けません");
                }

                //PaSoRiを初期化する
                if (pasori_init(pasorip) != 0)
                {
                    // The handle opened above is closed here before throwing, because a
                    // constructor that throws returns no object for the caller to dispose.
                    this.Dispose();
                    throw new FelimsException("Felica " + "Felica PaSoRiに接続できません");
                }
            }
            catch (FelimsException e)
            {
                throw new FelimsException("Felica " + "Felica " + e.Message);
            }
            catch (Exception e)
            {
                throw new Exception("Felica " + "Felica " + e.Message);
            }
        }

        /// <summary>
        /// The last polling result is freed and the handle closed, and both are reset to zero. A
        /// second call, such as the one from the finalizer, then does nothing.
        /// </summary>
        public void Dispose()
        {
            if (felicap != IntPtr.Zero)
            {
                felica_free(felicap);
                felicap = IntPtr.Zero;
            }
            if (pasorip != IntPtr.Zero)
            {
                pasori_close(pasorip);
                pasorip = IntPtr.Zero;
            }
        }

        ~Felica()
        {
            this.Dispose();
        }

        public short polling()
        {
            short rtnRetCode = RETERRCD;

            //Felica先後しまつ
            try
            {
                felica_free(felicap);
            }
            catch (Exception)
            {
                throw new FelimsException("Felica polling "
                                                + "felica_freeが失敗しました");
            }

            //システムコード０xFFFFで、felicaのポーリング
            try
            {
                // System code 0xFFFF is the FeliCa wildcard, so any card answers. The result
                // replaces felicap and is zero when nothing is in range; -1 is then returned, and
                // a following getIDm also returns -1.
                felicap = felica_polling(pasorip, 0xFFFF, 0, 0);
                if (felicap != IntPtr.Zero)
                {
                    rtnRetCode = RETCODE0;
                }
            }
            catch (Exception)
            {
                throw new FelimsException("Felica polling "
                                                + "felica_pollingが失敗しました");
            }

            return rtnRetCode;
        }

        /// <summary>
        /// ICカードのIDmを取得する
        /// pollingが正常終了のとき呼び出すこと
        /// </summary>
        /// <param name="idm">取得したIDm</param>
        public short getIDm(out string idm)
        {
            idm = "";

            if (felicap == IntPtr.Zero)
            {
                return RETERRCD;
            }

            // felica_getidm fills this 8-byte buffer.
            byte[] Idm = new byte[8];

            #region ICカードのIDmを裏返して取得する
            try
            {
                felica_getidm(felicap, Idm);
            }
            catch (Exception)
            {
                throw new FelimsException("Felica getIDm "
                                            + "felica_getidmが失敗しました");
            }

            try
            {
                // The bytes are reversed, then each is written as two uppercase hex digits. Bytes
                // 01 02 03 04 05 06 07 08 become "0807060504030201", always 16 characters.
                Array.Reverse(Idm);

                for (int i = 0; i < Idm.Length; i++)
                {
                    idm = idm + String.Format("{0:X2}", Idm[i]);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Felica getIDm " + e.Message);
            }
            #endregion

            return RETCODE0;
        }

    }
}
