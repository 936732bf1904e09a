/*
 * Lays out one scoreboard record as text fields: game time, each team's score and fouls, the
 * period and a trailing four-character time. With Pack = 1 and one-byte Ansi chars, the fields
 * follow without gaps, giving 4 + 4 + 4 + 1 + 4 = 17 bytes. FromBytes copies a received datagram
 * onto that layout.
 */
using System;
using System.Runtime.InteropServices;

namespace ScoreboardRENNOBEXStats.Models
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TCommand
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public char[] Score;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public char[] Fouls;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TBasketData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] GameTime;

        public TCommand LeftCommand;
        public TCommand RightCommand;
        public char Period;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TBasketDataExt
    {
        public TBasketData OBD;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] Int24Time;

        public static readonly int Size = Marshal.SizeOf<TBasketDataExt>();

        /// <summary>
        /// Maps one scoreboard record onto the struct; the bytes must be exactly Size long.
        /// </summary>
        public static TBasketDataExt FromBytes(byte[] record)
        {
            if (record.Length != Size)
                throw new ArgumentException($"A record is {Size} bytes, not {record.Length}", nameof(record));

            // The array is pinned so the garbage collector can't move it while PtrToStructure
            // reads through its address; finally releases the pin even when reading throws.
            var handle = GCHandle.Alloc(record, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<TBasketDataExt>(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
