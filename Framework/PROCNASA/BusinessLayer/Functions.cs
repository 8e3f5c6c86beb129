using System;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Text helpers of the satellites' documents.</summary>
    public static class Functions
    {
        private static readonly string[] Unidades = { "", "UN", "DOS", "TRES", "CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE", "DIEZ", "ONCE", "DOCE", "TRECE", "CATORCE",
            "QUINCE", "DIECISEIS", "DIECISIETE", "DIECIOCHO", "DIECINUEVE", "VEINTE", "VEINTIUN", "VEINTIDOS", "VEINTITRES", "VEINTICUATRO", "VEINTICINCO", "VEINTISEIS",
            "VEINTISIETE", "VEINTIOCHO", "VEINTINUEVE" };
        private static readonly string[] Decenas = { "", "", "", "TREINTA", "CUARENTA", "CINCUENTA", "SESENTA", "SETENTA", "OCHENTA", "NOVENTA" };
        private static readonly string[] Centenas = { "", "CIENTO", "DOSCIENTOS", "TRESCIENTOS", "CUATROCIENTOS", "QUINIENTOS", "SEISCIENTOS", "SETECIENTOS", "OCHOCIENTOS", "NOVECIENTOS" };

        /// <summary>
        /// An amount in words as Mexican documents write it: 1234.5 gives
        /// "MIL DOSCIENTOS TREINTA Y CUATRO PESOS 50/100 M.N.".
        /// </summary>
        public static string NumeroALetra(double cantidad)
        {
            long pesos = (long)Math.Floor(Math.Round(cantidad, 2));
            int centavos = (int)Math.Round((Math.Round(cantidad, 2) - pesos) * 100);
            string letras = pesos == 0 ? "CERO" : Letras(pesos);
            return string.Format("{0} {1} {2:00}/100 M.N.", letras, pesos == 1 ? "PESO" : (pesos % 1000000 == 0 ? "DE PESOS" : "PESOS"), centavos);
        }

        private static string Letras(long n)
        {
            if (n >= 1000000)
                return ((n / 1000000 == 1) ? "UN MILLON" : Letras(n / 1000000) + " MILLONES") + (n % 1000000 == 0 ? "" : " " + Letras(n % 1000000));
            if (n >= 1000)
                return ((n / 1000 == 1) ? "MIL" : Letras(n / 1000) + " MIL") + (n % 1000 == 0 ? "" : " " + Letras(n % 1000));
            if (n >= 100)
                return (n == 100 ? "CIEN" : Centenas[n / 100]) + (n % 100 == 0 ? "" : " " + Letras(n % 100));
            if (n >= 30)
                return Decenas[n / 10] + (n % 10 == 0 ? "" : " Y " + Unidades[n % 10]);
            return Unidades[n];
        }
    }
}
