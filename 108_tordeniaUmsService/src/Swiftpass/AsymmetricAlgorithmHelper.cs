/*
 * Creates a new algorithm of type T for each call, loads the key from its XML form, runs the given
 * function and disposes the algorithm afterwards.
 */
using System;
using System.Security.Cryptography;

namespace tordenia.UmsService.Swiftpass
{
    public class AsymmetricAlgorithmHelper<T> where T : AsymmetricAlgorithm, new()
    {
        protected static TResult Execute<TResult>(string key, Func<T, TResult> func)
        {
            using (T algorithm = new T())
            {
                algorithm.FromXmlString(key);
                return func(algorithm);
            }
        }
    }
}
