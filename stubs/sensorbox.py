#!/usr/bin/env python3
# Stand-in for the displacement sensor box on RS-232C: a pseudo-terminal linked at LINK, which prints
# each byte it receives and answers each 97 with the next of COUNTS (cycling), little-endian.
import argparse
import os
import pty
import tty

parser = argparse.ArgumentParser()
parser.add_argument("link", help="path to link to the box's port (type it into the COM port box)")
parser.add_argument("counts", nargs="+", type=int, help="counts to answer, in turn")
parser.add_argument("--width", type=int, default=2, help="bytes per count: (sensorBit + 7) / 8")
args = parser.parse_args()

box, port = pty.openpty()
tty.setraw(port)
if os.path.lexists(args.link):
    os.remove(args.link)
os.symlink(os.ttyname(port), args.link)
print("listening on", args.link, flush=True)
turn = 0
while True:
    for byte in os.read(box, 64):
        print(byte, flush=True)
        if byte == 97:
            os.write(box, args.counts[turn % len(args.counts)].to_bytes(args.width, "little"))
            turn += 1
