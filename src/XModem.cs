using System;
using System.ComponentModel;
using FTD2XX_NET;

namespace XModem
{
	/// <summary>
	/// The XModem CRC: CRC-16/CCITT with polynomial 0x1021 and initial value 0.
	/// </summary>
	public static class CRC16
	{
		public static ushort CRC16_ccitt(byte[] buffer, int offset, int length)
		{
			ushort crc = 0;
			for (int i = offset; i < offset + length; i++)
			{
				crc ^= (ushort)(buffer[i] << 8);
				for (int bit = 0; bit < 8; bit++)
					crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
			}
			return crc;
		}
	}

	/// <summary>
	/// XModem-CRC transmitter over the FTDI link: waits for the receiver's 'C', sends numbered
	/// blocks with their CRC, resends a block on NAK or silence, gives up on CAN or after too
	/// many retries, and ends with EOT.
	/// </summary>
	public class XModem
	{
		private const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, PAD = 0x1A, CRC_MODE = (byte)'C';
		private const int MaxRetries = 10;

		private readonly FTDI device;

		public class CurrentState
		{
			public int percPacket;	// 0..100
			public int result;		// bytes sent, negative on failure
		}

		public XModem(FTDI device)
		{
			this.device = device;
		}

		/// <summary>
		/// Sends length bytes of data, in 1024-byte blocks when oneK is true, else 128-byte blocks.
		/// Returns the bytes sent, or -1 when the transfer failed or was cancelled.
		/// </summary>
		public int XmodemTransmit(byte[] data, int length, bool oneK, BackgroundWorker worker, DoWorkEventArgs e)
		{
			int blockSize = oneK ? 1024 : 128;
			int sent = 0;
			bool ok = WaitForReceiver(worker, e);
			for (byte number = 1; ok && sent < length; number++)
			{
				byte[] packet = new byte[blockSize + 5];
				packet[0] = oneK ? STX : SOH;
				packet[1] = number;
				packet[2] = (byte)(255 - number);
				int count = Math.Min(blockSize, length - sent);
				Array.Copy(data, sent, packet, 3, count);
				for (int i = 3 + count; i < 3 + blockSize; i++) packet[i] = PAD;
				ushort crc = CRC16.CRC16_ccitt(packet, 3, blockSize);
				packet[blockSize + 3] = (byte)(crc >> 8);
				packet[blockSize + 4] = (byte)crc;
				ok = SendUntilAck(packet, worker, e);
				if (ok)
				{
					sent += count;
					Report(worker, sent * 100 / length, sent);
				}
			}
			if (ok) ok = SendUntilAck(new byte[] { EOT }, worker, e);
			if (!ok)
			{
				uint written = 0;
				device.Write(new byte[] { CAN, CAN, CAN }, 3, ref written);
				Report(worker, length == 0 ? 0 : sent * 100 / length, -1);
				return -1;
			}
			Report(worker, 100, sent);
			return sent;
		}

		private void Report(BackgroundWorker worker, int percPacket, int result)
		{
			worker.ReportProgress(percPacket, new CurrentState { percPacket = percPacket, result = result });
		}

		// A cancel request ends the transfer as cancelled.
		private static bool Cancelled(BackgroundWorker worker, DoWorkEventArgs e)
		{
			if (worker.CancellationPending) e.Cancel = true;
			return e.Cancel;
		}

		// Reads until the receiver's 'C', a CAN, a cancel request or MaxRetries read timeouts.
		private bool WaitForReceiver(BackgroundWorker worker, DoWorkEventArgs e)
		{
			byte[] one = new byte[1];
			for (int timeouts = 0; timeouts < MaxRetries; )
			{
				if (Cancelled(worker, e)) return false;
				uint read = 0;
				if (device.Read(one, 1, ref read) != FTDI.FT_STATUS.FT_OK) return false;
				if (read == 0) timeouts++;
				else if (one[0] == CRC_MODE) return true;
				else if (one[0] == CAN) return false;
			}
			return false;
		}

		private bool SendUntilAck(byte[] packet, BackgroundWorker worker, DoWorkEventArgs e)
		{
			byte[] one = new byte[1];
			for (int retry = 0; retry < MaxRetries; retry++)
			{
				if (Cancelled(worker, e)) return false;
				uint count = 0;
				if (device.Write(packet, packet.Length, ref count) != FTDI.FT_STATUS.FT_OK) return false;
				// Bytes other than ACK, NAK and CAN (such as a late 'C') are skipped.
				while (true)
				{
					uint read = 0;
					if (device.Read(one, 1, ref read) != FTDI.FT_STATUS.FT_OK) return false;
					if (read == 0 || one[0] == NAK) break;
					if (one[0] == ACK) return true;
					if (one[0] == CAN) return false;
				}
			}
			return false;
		}
	}
}
