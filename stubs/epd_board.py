#!/usr/bin/env python3
"""Stand-in for the ESP32 e-paper board on a serial port: these machines have no board.

It opens a pseudo-terminal and links it as COMn (default COM3) in the current
folder, where ImageToEpd under Mono finds it as a serial port (run the program
with stubs/ptymodem.so preloaded, so that the port opens). It then plays the
board's side of the protocol: it reads the 22-byte handshake frame, checks its
sum, prints what it carries, answers with the board's 10-byte frame (a UC board,
or an SSD board with --ssd), reads the picture blocks (each followed by 0d 0a),
prints how many bytes it received and keeps them in a file. Nothing is drawn:
there is no e-paper panel here.

Run: python3 stubs/epd_board.py [--port COM3] [--ssd] [--out epd_picture.bin]
"""
import argparse
import os
import pty
import select
import signal
import tty

BLOCK = 4096


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the ESP32 e-paper board")
    ap.add_argument("--port", default="COM3", help="link name in the current folder (COM1 is skipped)")
    ap.add_argument("--ssd", action="store_true", help="answer as an SSD board (UC by default)")
    ap.add_argument("--out", default="epd_picture.bin", help="file that keeps the picture bytes")
    args = ap.parse_args()
    signal.signal(signal.SIGTERM, signal.default_int_handler)   # kill ends it as Ctrl+C does, link removed

    master, slave = pty.openpty()
    tty.setraw(slave)   # kept open, so the port stays up between the program's opens
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    print("board: %s -> %s, %s board" % (args.port, os.ttyname(slave), "SSD" if args.ssd else "UC"), flush=True)

    pending = bytearray()

    def read(n, timeout=None):
        """n bytes from the port, or None when nothing came within timeout seconds."""
        while len(pending) < n:
            if not select.select([master], [], [], timeout)[0]:
                return None
            pending.extend(os.read(master, 65536))
        data = bytes(pending[:n])
        del pending[:n]
        return data

    try:
        while True:
            if read(1) != b"\xaa":
                continue
            frame = b"\xaa" + read(21)
            if frame[1:3] != b"\x55\xe1" or sum(frame[:18]) & 0xff != frame[18] or frame[19:] != b"\xff\r\n":
                print("board: bad handshake frame " + frame.hex(" "), flush=True)
                continue
            width, height = frame[8] * 256 + frame[9], frame[10] * 256 + frame[11]
            red, partial = frame[7] == 1, frame[5] == 0xf1
            print("board: handshake model=0x%02x width=%d height=%d red=%s partial=%s"
                  % (frame[6], width, height, red, partial), flush=True)

            answer = bytes([0xa0, 0x50, 0xf1, 0x80 if args.ssd else 0x00, 0, 0, 0, 0])
            os.write(master, answer + bytes([sum(answer) & 0xff, 0xff]))
            print("board: answered " + ("SSD" if args.ssd else "UC"), flush=True)

            size = width * height // 8 * (2 if red else 1)
            picture = bytearray()
            for k in range(size // BLOCK + 1):
                block = read(min(BLOCK, size - len(picture)), 5)
                if block is None or read(2, 5) != b"\r\n":
                    print("board: no picture data after %d bytes" % len(picture), flush=True)
                    break
                picture.extend(block)
            else:
                with open(args.out, "wb") as f:
                    f.write(picture)
                print("board: received %d picture bytes in %d blocks, kept in %s"
                      % (len(picture), size // BLOCK + 1, args.out), flush=True)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.port)


if __name__ == "__main__":
    main()
