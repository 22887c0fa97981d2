#!/usr/bin/env python3
"""Stand-in for esptool and the ESP32 touch panel it flashes: installed by the build as
Driver/esptool-win64/esptool. A panel is a flash image kept behind its serial port name (the file
that panel.py creates at that name). Takes the arguments LS_Tool passes:
  -p PORT -b BAUD write_flash ADDRESS FILE [ADDRESS FILE ...]
  -p PORT -b BAUD read_flash ADDRESS SIZE FILE
File paths may arrive with Windows backslashes."""
import os
import sys
import time

BLOCK = 0x1000


def path(name):
    return name.replace("\\", "/")


def main(argv):
    sys.stdout.reconfigure(line_buffering=True)
    port, args = None, []
    i = 0
    while i < len(argv):
        if argv[i] in ("-p", "--port"):
            port, i = argv[i + 1], i + 2
        elif argv[i] in ("-b", "--baud"):
            i += 2
        else:
            args.append(argv[i])
            i += 1
    print("esptool.py (stand-in)")
    print("Serial port %s" % port)
    if not port or not os.path.isfile(port):
        print("A fatal error occurred: Could not open %s, the port doesn't exist" % port)
        return 2
    print("Connecting....")
    print("Chip is ESP32-D0WD-V3 (revision v3.0)")
    with open(port, "r+b") as flash:
        if args[:1] == ["write_flash"]:
            pairs = list(zip(args[1::2], args[2::2]))
            for address, name in pairs:
                data = open(path(name), "rb").read()
                start = int(address, 0)
                for done in range(0, len(data), BLOCK):
                    flash.seek(start + done)
                    flash.write(data[done:done + BLOCK])
                    percent = min(100, (done + BLOCK) * 100 // len(data))
                    print("Writing at 0x%08x... (%d %%)" % (start + done, percent))
                print("Wrote %d bytes at 0x%08x." % (len(data), start))
                print("Hash of data verified.")
        elif args[:1] == ["read_flash"]:
            address, size, name = int(args[1], 0), int(args[2], 0), path(args[3])
            flash.seek(address)
            data = flash.read(size).ljust(size, b"\xff")
            with open(name, "wb") as out:
                out.write(data)
            print("Read %d bytes at 0x%08x." % (size, address))
        else:
            print("A fatal error occurred: unknown command %s" % " ".join(args))
            return 2
    print("Hard resetting via RTS pin...")
    time.sleep(0.5)  # the reset pulse, during which the caller still reads the output
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
