#!/usr/bin/env python3
"""Stand-in for one USB fader-start interface plugged into Windows.

Opens a pseudo-terminal and registers it in Mono's LocalMachine registry where USBSerialSearcher
looks for a CH340 serial device (VID_1A86&PID_7523). It answers the probe line " " with a start
line and an ID line, sends the state line of each digit 0-7 read from standard input, and removes
its registration when standard input ends or it is stopped.

    python3 stubs/interface_emulator.py 123456
"""
import fcntl
import os
import pty
import select
import shutil
import signal
import sys
import tty
from xml.etree import ElementTree
from xml.sax.saxutils import escape

HARDWARE = "VID_1A86&PID_7523"
SERVICE = "ch341ser"
ROOT = os.path.join(os.environ.get("MONO_REGISTRY_PATH", "/etc/mono/registry"), "LocalMachine",
                    "system", "currentcontrolset")
SERVICE_ENUM = os.path.join(ROOT, "services", SERVICE, "enum")


def write_values(key, values):
    """Writes a key's values in Mono's registry format: str, int or list of str."""
    os.makedirs(key, exist_ok=True)
    lines = ["<values>"]
    for name, value in values.items():
        if isinstance(value, int):
            lines.append(f'<value name="{escape(name)}" type="int">{value}</value>')
        elif isinstance(value, list):
            strings = "".join(f"<string>{escape(s)}</string>" for s in value)
            lines.append(f'<value name="{escape(name)}" type="string-array">{strings}</value>')
        else:
            lines.append(f'<value name="{escape(name)}" type="string">{escape(value)}</value>')
    with open(os.path.join(key, "values.xml"), "w") as f:
        f.write("\n".join(lines + ["</values>"]) + "\n")


def update_present(instance, present):
    """Adds or removes the instance in the service's list of present devices, under a lock."""
    os.makedirs(SERVICE_ENUM, exist_ok=True)
    path = os.path.join(SERVICE_ENUM, "values.xml")
    with open(os.path.join(SERVICE_ENUM, ".lock"), "w") as lock:
        fcntl.flock(lock, fcntl.LOCK_EX)
        entries = []
        if os.path.exists(path):
            entries = [v.text or "" for v in ElementTree.parse(path).getroot() if v.get("type") == "string"]
        entries = [e for e in entries if e != instance] + ([instance] if present else [])
        if entries:
            write_values(SERVICE_ENUM, {"Count": len(entries), **{str(i): e for i, e in enumerate(entries)}})
        else:
            if os.path.exists(path):
                os.remove(path)
            os.remove(lock.name)


def missing_folders(path):
    """The folders of path that do not exist yet, deepest first."""
    missing = []
    while not os.path.exists(path):
        missing.append(path)
        path = os.path.dirname(path)
    return missing


def main():
    if len(sys.argv) != 2 or len(sys.argv[1]) != 6:
        sys.exit("usage: interface_emulator.py ID (six hex digits, such as 123456)")
    device_id = sys.argv[1]
    master, slave = pty.openpty()
    tty.setraw(slave)
    port = os.ttyname(slave)

    # Mono keeps key names in lower case, and the scan builds the instance path from them.
    instance = "zennotro" + device_id.lower()
    key = os.path.join(ROOT, "enum", "usb", HARDWARE.lower(), instance)
    made = missing_folders(os.path.join(key, "device parameters")) + missing_folders(SERVICE_ENUM)
    write_values(key, {"FriendlyName": f"USB-SERIAL CH340 ({port})", "Service": SERVICE,
                       "HardwareID": [f"USB\\{HARDWARE}&REV_0264", f"USB\\{HARDWARE}"]})
    write_values(os.path.join(key, "device parameters"), {"PortName": port})
    # The form USBSerialSearcher.Unroot builds from the key names the scan reads back.
    listed = f"USB\\{HARDWARE.lower()}\\{instance}"
    update_present(listed, True)

    def stop(*_):
        raise SystemExit
    signal.signal(signal.SIGTERM, stop)
    print(f"interface {device_id} on {port}", flush=True)

    received = b""
    try:
        while True:
            ready, _, _ = select.select([master, sys.stdin], [], [])
            if master in ready:
                received += os.read(master, 256)
                *lines, received = received.split(b"\n")
                if any(line.strip(b"\r") == b" " for line in lines):
                    os.write(master, f"/GEN/START\r\n/GEN/ID/1/{device_id}\r\n".encode())
            if sys.stdin in ready:
                typed = os.read(sys.stdin.fileno(), 256)
                if not typed:
                    break
                for state in typed.decode().split():
                    if len(state) == 1 and state in "01234567":
                        os.write(master, f"/TRS/1/{state}\r\n".encode())
    except (KeyboardInterrupt, SystemExit):
        pass
    finally:
        update_present(listed, False)
        shutil.rmtree(key, ignore_errors=True)
        for folder in made:
            try:
                os.rmdir(folder)
            except OSError:
                pass


if __name__ == "__main__":
    main()
