#!/usr/bin/env python3
"""Stand-in for the firmware server www.firmware-server.example. Builds LSRelease.zip (holding
LSRelease.cfg, beside this script) and LSBin.zip (LSBin/ with the packages that LSRelease.cfg names,
made here from their build dates, with --regions also in LSBin/AUS/ and LSBin/NZ/) and serves them on this machine at /fwswdb/ with Python's
http.server. The host name reaches 127.0.0.1 through a hosts entry that this script adds."""
import argparse
import calendar
import functools
import http.server
import io
import os
import re
import tempfile
import zipfile

HOST = "www.firmware-server.example"
HERE = os.path.dirname(os.path.abspath(__file__))


def crc16(data):
    crc = 0
    for byte in data:
        crc ^= byte << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


def image(name):
    """A stand-in firmware image for a package name such as LS_BOX_20261210.zip."""
    kind, date = re.match(r"LS_([A-Z]+)_(\d{8})\.zip$", name).groups()
    day = "%s %s %s" % (calendar.month_abbr[int(date[4:6])], date[6:8], date[:4])
    if kind == "TAPPL":
        # The application descriptor of an ESP-IDF image: build time at 0x70, date at 0x80.
        data = bytearray(0x2000)
        data[0x70:0x78] = b"09:00:00"
        data[0x80:0x8B] = day.encode()
        data[0x100:] = b"LS touch panel application (stand-in)\n".ljust(0x1F00, b"\0")
        return bytes(data)
    if kind in ("TBOOT", "TPART"):
        return ("LS touch panel %s (stand-in)\n" % kind).encode().ljust(4096, b"\0")
    board = "BOX" if kind.startswith("BOX") else "PAN"
    text = "LS %s firmware image (stand-in), build %s 09:00:00\n" % (board, day)
    return (text + "".join("%s block %04d\n" % (board, i) for i in range(400))).encode()


def zipped(entries):
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as z:
        for name, data in entries:
            z.writestr(zipfile.ZipInfo(name, date_time=(2026, 12, 10, 9, 0, 0)), data)
    return buffer.getvalue()


def main():
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("--port", type=int, default=80)
    p.add_argument("--app-version", type=int, help="serve this application version instead")
    p.add_argument("--damaged", action="store_true", help="serve a damaged LSRelease.zip")
    p.add_argument("--regions", action="store_true", help="LSBin.zip also holds the packages in LSBin/AUS/ and LSBin/NZ/")
    options = p.parse_args()

    lines = open(os.path.join(HERE, "LSRelease.cfg"), "rb").read().decode().split("\r\n")
    if options.app_version is not None:
        lines[0] = "ApplicationVersion = [%d]" % options.app_version
        body = "\r\n".join(lines[:-1]).encode()
        lines[-1] = "CRC = [%d]" % crc16(body)
    cfg = "\r\n".join(lines).encode()
    packages = [re.search(r"\[(.*)\]", line).group(1) for line in lines[4:10]]

    root = tempfile.mkdtemp(prefix="fwserver")
    os.makedirs(os.path.join(root, "fwswdb"))
    release = zipped([("LSRelease.cfg", cfg)])
    if options.damaged:
        release = release[:len(release) // 2]
    with open(os.path.join(root, "fwswdb", "LSRelease.zip"), "wb") as f:
        f.write(release)
    with open(os.path.join(root, "fwswdb", "LSBin.zip"), "wb") as f:
        folders = ["LSBin/", "LSBin/AUS/", "LSBin/NZ/"] if options.regions else ["LSBin/"]
        f.write(zipped([(folder + name, zipped([(name.replace("zip", "bin"), image(name))])) for folder in folders for name in packages]))

    with open("/etc/hosts") as f:
        known = any(HOST in line.split() for line in f)
    if not known:
        with open("/etc/hosts", "a") as f:
            f.write("127.0.0.1 %s\n" % HOST)

    handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=root)
    server = http.server.ThreadingHTTPServer(("127.0.0.1", options.port), handler)
    print("firmware server stand-in on http://%s:%d/fwswdb/" % (HOST, options.port), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
