using System;

namespace Dalvodor.Common
{
    /// <summary>
    /// The start-up that the random-code handler's static constructor runs once per application domain:
    /// it makes the random source that the handler draws its codes from.
    /// </summary>
    public static class InFNetAsiaECS
    {
        private const string Characters = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private static Random random;

        public static void Startup()
        {
            random = new Random();
        }

        /// <summary>A code of length characters, letters and digits that are hard to confuse.</summary>
        public static string NextCode(int length)
        {
            char[] code = new char[length];
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    code[i] = Characters[random.Next(Characters.Length)];
                }
            }
            return new string(code);
        }
    }
}
