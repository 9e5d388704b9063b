/*
 * Reads the SDK choice from the first character of the fourth line of config.syrinor, runs the
 * indie setup when that digit is 0, and reports failures through calculs.Erreur.
 */
using System;

namespace FENSARA
{
    class gestionSDK
    {

        public static void RecupererSDK()
        {
            try
            {

                int intSDK = 0;
                try
                {
                    string[] source = System.IO.File.ReadAllLines("config.syrinor");
                    // A missing file, fewer than four lines or an empty fourth line throws here,
                    // and a non-digit character throws at the conversion; each lands in the inner
                    // catch.
                    string intemp = source[3].Substring(0, 1);
                    intSDK = Convert.ToInt32(intemp);
                    if (intSDK == 0)
                    {
                        IndieSDK();
                    }
                }
                catch (Exception errsplit)
                {
                    calculs.Erreur(errsplit.Message);
                }


            }
            catch (Exception errsdk)
            {
                calculs.Erreur("Probleme pour récupérer le SDK" + errsdk.Message);
            }
        }

        private static void IndieSDK()
        {
        }
    }
}
