/*
 * Runs the host on the console: commands come from standard input, results go to standard output
 * and engine logs go to standard error.
 */
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Debug.Output = Console.Error;
            GameHost host = new GameHost(Console.Out);
            host.Start();
            host.Run(Console.In);
            host.Stop();
            return 0;
        }
    }
}
