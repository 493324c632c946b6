/*
 * Gives each thread its own Random, seeded once from a shared Random, so GenRandomNum returns
 * non-negative integers without threads sharing one generator.
 */
using System;

namespace SyvoVia
{
    //每個執行緒都有自己的隨機亂數產生物件，兼具效能與隨機性的需求。
    //https://docs.microsoft.com/zh-tw/dotnet/api/system.threadstaticattribute?view=netframework-4.8
    public class ThreadSafeRandom
    {
        [ThreadStatic]
        private static Random _local;
        static readonly Random _global = new Random();
        public ThreadSafeRandom()
        {
            // Only the first construction on a thread creates _local; later instances on that
            // thread reuse it.
            if (_local == null)
            {
                int seed;
                // Random is not thread-safe, so drawing the seed from _global needs the lock.
                lock (_global)
                {
                    seed = _global.Next();
                }
                _local = new Random(seed);
            }
        }

        public int Random()
        {
            return _local.Next();
        }
    }
    public static class Util
    {
        //Generate digi number
        public static int GenRandomNum()
        {
            ThreadSafeRandom random = new ThreadSafeRandom();
            return random.Random();
        }
    }
}
