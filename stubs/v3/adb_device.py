#!/usr/bin/env python3
"""Stands in for an Altis V3 altimeter on its ALink serial interface (DeviceAltFormADB, ADB_Protocol).

It opens a pseudo-terminal, links /dev/ttyUSB9 (or --link) to it so that SerialPort.GetPortNames
lists it, and answers the ADB protocol as the device does: frames 1A addr ID data.. checksum 1F,
checksum = ~(addr + ID + data) mod 256, the bytes 1A 1B 1D 1F sent as 1D, b ^ 0x60. One reply
frame a request: 0 is there a device, 12 stop logging ('u'), 9 serial number, 6 settings,
10 firmware version, 11 memory pointer, 7 write settings (kept and given back by 6), 8 erase
memory; a request with a wrong checksum gets no reply. The raw byte 1B (outside a frame) asks
for the logged data: exactly "memory pointer" bytes, three flights in the V3 "FLA" format, then
4 bytes of erased memory. After an erase the memory pointer is 0.

    python3 stubs/v3/adb_device.py [--link /dev/ttyUSB9] [--bad-checksum] [--lose-end]

--bad-checksum stands for a noisy line (every reply carries a wrong checksum), --lose-end for a
link that breaks off during a download (only the first half of the logged data is sent).
Needs write access to /dev (root). The link is removed on exit (Ctrl+C or SIGTERM).
The program opens a pseudo-terminal only with ioctl_shim.so preloaded (see ioctl_shim.c).
"""
import argparse
import os
import pty
import select
import signal
import sys
import tty

SERIAL = 100001
FIRMWARE = (3, 5)
ZERO = 101325  # pressure on the ground, Pa


def flight(params, tenths, items):
    """One FLA record: the header, then for each sample its marker word if it has one, a signed
    pressure change in Pa (positive = climbing) and, when params says so, the voltage and
    throttle bytes. An item is (change, marker) or raw bytes (a TMP or F5J record)."""
    out = bytearray(b"FLA") + bytes([params, tenths]) + ZERO.to_bytes(3, "big") + bytes([21, 111, 100])
    motor = False
    for item in items:
        if isinstance(item, bytes):
            out += item
            continue
        change, marker = item
        if marker:
            out += marker.encode("ascii")
        if marker in ("MS1", "MON"):
            motor = True
        if marker in ("MS0", "MOF"):
            motor = False
        out += change.to_bytes(1, "big", signed=True)
        if params & 0x02:
            out += bytes([111])  # 11.1 V
        if params & 0x04:
            out += bytes([190 if motor else 100])  # 1900 or 1000 us
    return bytes(out)


def run(*parts):
    """parts: (count, change, marker of the first sample)."""
    return [(change, marker if i == 0 else None) for count, change, marker in parts for i in range(count)]


LOG = (
    # 1 s samples: motor climb to about 105 m, RC marker, glide down
    flight(0x00, 10, run((5, 0, None), (25, 50, "MS1"), (40, -8, "MS0"), (1, -8, "RMR"), (115, -8, None),
                         (5, 0, None)))
    # F5J, 0.5 s samples, throttle logged: 30 s motor run to about 150 m, start height, glide
    + flight(0x04, 5, run((4, 0, None), (60, 30, "MON"), (20, 0, "MOF"), (1, 0, "SAM"))
             + [b"F5J" + (15100).to_bytes(2, "big")] + run((150, -12, None), (4, 0, None)))
    # 1 s samples, voltage logged: a short hop with a temperature record
    + flight(0x02, 10, run((3, 0, None), (10, 20, "MS1")) + [b"TMP" + bytes([19])]
             + run((10, -20, "MS0"), (3, 0, None)))
)


def main():
    ap = argparse.ArgumentParser(description="Altis V3 stand-in on a pseudo-terminal")
    ap.add_argument("--link", default="/dev/ttyUSB9")
    ap.add_argument("--bad-checksum", action="store_true")
    ap.add_argument("--lose-end", action="store_true")
    args = ap.parse_args()

    state = {
        "settings": bytearray([10, 0, 200, 0, 30, 0, 10, 0, 0x27, 0x3A, 0x98, 1, 0x0E]),
        "log": LOG + b"\xff" * 4,
    }

    master, slave = pty.openpty()
    tty.setraw(slave)
    os.chmod(os.ttyname(slave), 0o666)  # the program need not run as root
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("Altis V3 on " + args.link + " -> " + os.ttyname(slave), flush=True)
    try:
        serve(master, state, args.bad_checksum, args.lose_end)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


def frame(msg_id, data, bad):
    body = bytes([1, msg_id]) + bytes(data)
    check = ~sum(body) & 0xFF
    if bad:
        check = (check + 1) & 0xFF
    out = bytearray([0x1A])
    for b in body + bytes([check]):
        out += bytes([0x1D, b ^ 0x60]) if b in (0x1A, 0x1B, 0x1D, 0x1F) else bytes([b])
    return bytes(out + b"\x1f")


def answer(msg_id, data, state):
    """The data of the reply to a request, or None for no reply."""
    if msg_id == 0:
        return b"\x01"
    if msg_id == 12:
        return b"u"
    if msg_id == 9:
        return SERIAL.to_bytes(4, "big")
    if msg_id == 6:
        return state["settings"]
    if msg_id == 10:
        return bytes(FIRMWARE)
    if msg_id == 11:
        return len(state["log"]).to_bytes(3, "big")
    if msg_id == 7 and len(data) == 11:
        state["settings"][0:9] = data[0:9]
        state["settings"][11:13] = data[9:11]
        return b""
    if msg_id == 8:
        state["log"] = b""
        return b""
    return None


def serve(master, state, bad, lose_end):
    received, in_frame, stuffed = bytearray(), False, False
    while True:
        select.select([master], [], [])
        for b in os.read(master, 4096):
            if b == 0x1A:
                received, in_frame, stuffed = bytearray(), True, False
            elif not in_frame:
                if b == 0x1B:
                    os.write(master, state["log"][:len(state["log"]) // 2] if lose_end else state["log"])
            elif b == 0x1D:
                stuffed = True
            elif b == 0x1F:
                in_frame = False
                if len(received) >= 3 and (~sum(received[:-1]) & 0xFF) == received[-1]:
                    reply = answer(received[1], received[2:-1], state)
                    if reply is not None:
                        os.write(master, frame(received[1], reply, bad))
            else:
                received.append(b ^ 0x60 if stuffed else b)
                stuffed = False


if __name__ == "__main__":
    main()
