#!/usr/bin/env python3
"""Stand-in for the leveling system's control box (BOX and PAN boards behind the BLM boot loader),
on the far side of the FT230X link: a TCP server that the FTD2XX_NET stand-in reaches. Starting it
is plugging the box in (and switching it on); stopping it is unplugging it.

Boot loader: ESC, INFO, BOXPROG and PANPROG (an XModem-CRC receiver; the received image becomes the
BOX or PAN application and its build date is the one found in its text), RUN. Run mode: GETALLP,
SET<name> value (whole numbers only), SETWLA and RESET, each reply ending with the prompt "READY >"."""
import argparse
import re
import socket
import threading

ESC, SOH, STX, EOT, ACK, NAK, CAN = 0x1B, 0x01, 0x02, 0x04, 0x06, 0x15, 0x18
NAMES = "PRTM FCTM AUTH MATH MAXR MAXP CALR CALP CASR CASP HFR HBK LLNG LSHT ILNF ILNB ISHF ISHB CSR CSP SIZE ASTM".split()
FACTORY = "600 450 200 750 6000 3000 0.000 0.000 0.000 0.000 300 200 4000 1000 3000 3000 6000 6000 83 83 300 400".split()
BUILD_DATE = re.compile(rb"[A-Z][a-z]{2} [ \d]\d \d{4} \d\d:\d\d:\d\d")
PROMPT = b"READY >"


def crc16(data):
    crc = 0
    for byte in data:
        crc ^= byte << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


class Box:
    def __init__(self, options):
        self.options = options
        self.dates = {"BOX": options.box, "PAN": options.pan}
        self.box_app = options.box_app
        self.values = list(FACTORY)
        self.running = False
        self.lock = threading.Lock()

    def info(self):
        box = "BOX " + self.dates["BOX"] if self.box_app else "BOX application not found"
        pan = "PAN " + self.dates["PAN"] if self.options.pan_board else "PAN board not present"
        return "Boot loader :  BLM %s\r\nBOX board   : %s\r\nPAN board   : %s\r\n" % (self.options.blm, box, pan)


class Link:
    """One connection; the adapter's probes connect and close at once."""

    def __init__(self, box, conn):
        self.box, self.conn, self.pending = box, conn, bytearray()

    def byte(self, timeout=None):
        if self.pending:
            return self.pending.pop(0)
        self.conn.settimeout(timeout)
        try:
            data = self.conn.recv(1)
        except socket.timeout:
            return -1
        if not data:
            raise EOFError
        return data[0]

    def send(self, data):
        self.conn.sendall(data.encode() if isinstance(data, str) else data)

    def serve(self):
        line = bytearray()
        try:
            while True:
                b = self.byte()
                if self.box.options.off:
                    continue
                if b == ESC:
                    with self.box.lock:
                        self.box.running = False
                    self.send("\r\nboot loader\r\n")
                elif b == ord("\n"):
                    self.command(line.decode(errors="replace").strip())
                    line.clear()
                elif b >= 0x20:
                    line.append(b)
        except (EOFError, OSError):
            pass
        finally:
            self.conn.close()

    def command(self, cmd):
        box = self.box
        with box.lock:
            running = box.running
        if not running:
            if cmd == "INFO":
                self.send("INFO\r\n" + box.info())
            elif cmd in ("BOXPROG", "PANPROG"):
                self.send(cmd + "\r\n")
                self.receive(cmd[:3])
            elif cmd == "RUN" and box.box_app:
                with box.lock:
                    box.running = True
                self.send("RUN\r\nBOX application running!\r\n")
            elif cmd:
                self.send(cmd + "\r\n?\r\n")
            return
        if cmd == "GETALLP":
            with box.lock:
                values = list(box.values)
            if box.options.astm_error:
                values[21] = "9999"
            reply = "GETALLP\r\n" + "".join(v + "\r\n" for v in values) + "OK\r\n"
        elif cmd == "RESET":
            with box.lock:
                box.values = list(FACTORY)
            reply = "RESET\r\nOK\r\n"
        elif cmd == "SETWLA":
            reply = "SETWLA\r\nOK\r\n"
        elif (cmd.startswith("SET") and len(cmd.split(" ")) == 2 and cmd[3:].split(" ")[0] in NAMES
              and cmd.split(" ")[1].lstrip("-").isdigit()):
            name, value = cmd[3:].split(" ")
            with box.lock:
                box.values[NAMES.index(name)] = value
            reply = cmd + "\r\nOK\r\n"
        else:
            reply = cmd + "\r\nERROR\r\n"
        self.send(reply.encode() + PROMPT)

    def receive(self, board):
        """XModem-CRC receiver. A byte that starts no block while it waits ends the wait."""
        image, expected = bytearray(), 1
        for _ in range(60):
            self.send(b"C")
            first = self.byte(1.0)
            if first != -1:
                break
        else:
            return
        while True:
            if first == EOT:
                self.send(bytes([ACK]))
                break
            if first == CAN:
                return
            if first not in (SOH, STX):
                if expected == 1:
                    self.pending.insert(0, first)
                    return
                first = self.byte(10.0)
                if first == -1:
                    return
                continue
            size = 128 if first == SOH else 1024
            block = bytearray()
            while len(block) < size + 4:
                b = self.byte(5.0)
                if b == -1:
                    break
                block.append(b)
            good = (len(block) == size + 4 and block[0] == 255 - block[1]
                    and crc16(block[2:size + 2]) == (block[size + 2] << 8 | block[size + 3]))
            if good and not self.box.options.fail_transfer:
                if block[0] == expected & 0xFF:
                    image += block[2:size + 2]
                    expected += 1
                self.send(bytes([ACK]))
            else:
                self.send(bytes([NAK]))
            first = self.byte(10.0)
            if first == -1:
                return
        found = BUILD_DATE.search(bytes(image))
        with self.box.lock:
            if found:
                self.box.dates[board] = found.group().decode()
            if board == "BOX":
                self.box.box_app = True
        self.send("Successfull updated!\r\n")


def main():
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("--host", default="127.0.0.1")
    p.add_argument("--port", type=int, default=7601)
    p.add_argument("--blm", default="Mar 11 2016 08:07:47", help="boot loader build date")
    p.add_argument("--box", default="Mar 02 2021 09:30:00", help="BOX application build date")
    p.add_argument("--pan", default="Mar 02 2021 09:30:00", help="PAN application build date")
    p.add_argument("--no-box-app", dest="box_app", action="store_false", help="BOX application not found")
    p.add_argument("--no-pan", dest="pan_board", action="store_false", help="PAN board not present")
    p.add_argument("--astm-error", action="store_true", help="the laser ASTM does not answer (9999)")
    p.add_argument("--fail-transfer", action="store_true", help="NAK every XModem block")
    p.add_argument("--off", action="store_true", help="switched off: the adapter is there, the box answers nothing")
    options = p.parse_args()
    box = Box(options)
    server = socket.socket()
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind((options.host, options.port))
    server.listen(8)
    print("box stand-in listening on %s:%d" % (options.host, options.port), flush=True)
    while True:
        conn, _ = server.accept()
        conn.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
        threading.Thread(target=Link(box, conn).serve, daemon=True).start()


if __name__ == "__main__":
    main()
