#!/usr/bin/env python3
"""Plugs the touch panel stand-in in or out: its serial port appears as a file in /dev that holds
the panel's flash, with an application older than the firmware database's. Mono lists the serial
ports of /dev newest first, while Windows lists a newly plugged port last, which is the one LS_Tool
takes: the other ports are renamed in place so that the panel's port comes last.
  panel.py plug [--port /dev/ttyUSB7] [--app "Jun 15 2024 08:30:00"] [--no-panel]
  panel.py unplug [--port /dev/ttyUSB7]"""
import argparse
import os
import re
import stat

PORTS = re.compile(r"tty(S|USB|ACM)\d+$")


def main():
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("action", choices=["plug", "unplug"])
    p.add_argument("--port", default="/dev/ttyUSB7")
    p.add_argument("--app", default="Jun 15 2024 08:30:00", help="build date of the application on the panel")
    p.add_argument("--no-panel", action="store_true", help="the port is a serial device with no panel behind it")
    options = p.parse_args()
    if options.action == "unplug":
        if os.path.exists(options.port):
            os.remove(options.port)
        return
    flash = bytearray(0x12000)
    month_day_year, time = options.app[:11], options.app[12:]
    # The application image starts at 0x10000; its descriptor holds the build time at 0x70 and
    # the build date at 0x80.
    flash[0x10070:0x10070 + len(time)] = time.encode()
    flash[0x10080:0x10080 + len(month_day_year)] = month_day_year.encode()
    if options.no_panel:
        os.mknod(options.port, stat.S_IFCHR | 0o666, os.makedev(1, 3))
    else:
        with open(options.port, "wb") as f:
            f.write(flash)
    folder = os.path.dirname(options.port)
    for name in os.listdir(folder):
        other = os.path.join(folder, name)
        if PORTS.match(name) and other != options.port:
            os.rename(other, other + ".ls")
            os.rename(other + ".ls", other)
    print("touch panel plugged in at %s" % options.port, flush=True)


if __name__ == "__main__":
    main()
