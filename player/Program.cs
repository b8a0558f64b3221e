// The start: does the engine's part (scene registry, frame loop) and reads commands from standard input.
using System;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("player: the engine stand-in is not joined yet");
            return 0;
        }
    }
}
