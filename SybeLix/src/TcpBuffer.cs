/*
 * Holds received bytes in a circular array and splits them into length-prefixed packets.
 * CopyFromStream writes at m_iWritePos, ReadPacket consumes from m_iReadPos, and m_iSize counts
 * the unread bytes. The indexer maps an offset from the read position to a physical slot.
 */
using System;

using System.Net.Sockets;
using System.IO;

namespace SybeLix {
	public class TcpBuffer {
		private byte[] m_Buffer;
		private int m_iCapacity = 0;
		private int m_iSize = 0;
		private int m_iWritePos = 0;
		private int m_iReadPos = 0;

		public TcpBuffer(int Capacity) {
			m_iCapacity = Capacity;
			m_Buffer = new byte[Capacity];
			m_iSize = 0;
			m_iWritePos = 0;
			m_iReadPos = 0;
		}

		/// <summary>
		/// Runs when the buffer fills up. The unread bytes are unwrapped into the front of an array
		/// twice as large, for example 256 KiB becomes 512 KiB.
		/// </summary>
		private void EnlargeCapacity() {
			byte[] buf = new byte[m_iCapacity * 2];
			for(int i = 0; i < m_iSize; i++)
				buf[i] = this[i];

			m_iCapacity *= 2;
			m_iReadPos = 0;
			m_iWritePos = m_iSize;
			m_Buffer = buf;
		}

		public byte[] ReadPacket() {
			int iSize = GetLeadingInteger();

			if(iSize == -1)
				return null;
			// A packet is taken only when its 4-byte prefix and whole body are present; otherwise
			// the bytes wait for a later call.
			if(m_iSize < 4 + iSize)
				return null;

			MemoryStream ms = new MemoryStream();
			Skip(4);
			int i = 0;
			while(i < iSize) {
				int iByteCount = m_iCapacity - m_iReadPos;
				if(iByteCount > (iSize - i))
					iByteCount = (iSize - i);
				ms.Write(m_Buffer, m_iReadPos, iByteCount);
				i += iByteCount;
				Skip(iByteCount);
			}

			byte[] buf = ms.ToArray();
			ms.Close();

			return buf;
		}

		private void Skip(int iBytes) {
			m_iSize -= iBytes;
			m_iReadPos = (m_iReadPos + iBytes) % m_iCapacity;
		}

		private int GetLeadingInteger() {
			byte[] b;
			if(m_iSize < 4)
				return -1;

			
			b = new byte[4];
			b[0] = this[0];
			b[1] = this[1];
			b[2] = this[2];
			b[3] = this[3];
			
			return BitConverter.ToInt32(b, 0);
		}

		private byte this[int idx] {
			get {
				idx = (idx + m_iReadPos) % m_iCapacity;
				return m_Buffer[idx];
			}
		}

		public void CopyFromStream(NetworkStream ns) {
			while(ns.DataAvailable) {
				// Each read is capped both by the space before the array's end and by the free
				// space, so it never overwrites unread bytes.
				int iByteCount = m_iCapacity - m_iWritePos;
				if(iByteCount > m_iCapacity - m_iSize)
					iByteCount = m_iCapacity - m_iSize;
				int iErr = ns.Read(m_Buffer, m_iWritePos, iByteCount);
				if(iErr <= 0)
					throw new Exception("Socket unexpectedly closed.");

				m_iWritePos = (m_iWritePos + iErr) % m_iCapacity;
				m_iSize += iErr;
				if(m_iSize == m_iCapacity)
					EnlargeCapacity();
				
			}
		}
	}
}
