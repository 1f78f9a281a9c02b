# Stand-in for the Robozzle robot, a device that is not rebuilt: it feeds the map over a
# pseudo-terminal. Usage: python3 stubs/robot.py LINK, then type map rows, one a line.
# Each character c of row r at column k is sent as the bytes r, k, c; after 'Z' the next
# character, the colour under the robot, is sent as a fourth byte.
import os
import sys
import time
import tty

link = sys.argv[1]
master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
print("robot on " + link, flush=True)

for row, line in enumerate(sys.stdin):
    cells = line.rstrip("\n")
    column = 0
    i = 0
    while i < len(cells):
        packet = bytes([row, column]) + cells[i].encode()
        if cells[i] == "Z" and i + 1 < len(cells):
            i += 1
            packet += cells[i].encode()
        os.write(master, packet)
        column += 1
        i += 1

while True:
    time.sleep(60)
