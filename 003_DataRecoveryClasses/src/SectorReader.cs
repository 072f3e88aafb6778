/*
 * Reads a block from a handle at a byte offset with an overlapped ReadFile, and returns a buffer
 * of the requested size whether or not the read completes; a zero handle gives a zero-filled
 * buffer.
 */
using System;
using System.Security.Principal;

namespace DataRecovery.Classes
{
    // SectorReader class
    public class SectorReader
    {
        static Windows32.OVERLAPPED ol = new Windows32.OVERLAPPED();

        static uint waittime = 10000;

        public static byte[] Read(IntPtr handle, long bytesRead, long offset)
        {
            var bytes = new byte[bytesRead];

            if(handle != IntPtr.Zero)
            {
                long readBytes = 0;
                ol.hEvent = Windows32.CreateEvent(IntPtr.Zero, false, false, null);
                ol.Offset = offset;
                ol.InternalHigh = IntPtr.Zero;
                Windows32.ReadFile(handle, bytes, (int)bytes.Length, ref readBytes, ref ol);
                // 258 is WAIT_TIMEOUT, so after 10,000 ms the pending I/O is cancelled.
                if (Windows32.WaitForSingleObject(handle, waittime) == 258)
                {
                    Windows32.CancelIo(handle);
                }
                Windows32.ResetEvent(ol.hEvent);
                Windows32.CloseHandle(ol.hEvent);
            }
            return bytes;
        }
    }
}
