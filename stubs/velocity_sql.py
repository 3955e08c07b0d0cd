# Stand-in for the Velocity database's SQL Server (a host this machine lacks).
# Speaks enough TDS for SqlClient: PRELOGIN (no encryption), LOGIN7 (the Kerberos
# ticket it carries is not checked) and SQL batches, which it runs on a SQLite store
# with the T-SQL hint (nolock) dropped, answering every column as nvarchar.
# Usage: velocity_sql.py PORT DATABASE_FILE
import socket
import socketserver
import sqlite3
import struct
import sys


def packet(data):
    return struct.pack('>BBHHBB', 4, 1, len(data) + 8, 0, 1, 0) + data


def b_varchar(text):
    return struct.pack('<B', len(text)) + text.encode('utf-16-le')


def done(count):
    return struct.pack('<BHHQ', 0xFD, 0x10, 0, count)


def prelogin():
    options = [(0, struct.pack('>BBHH', 15, 0, 2000, 0)), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
    offset = len(options) * 5 + 1
    head, body = b'', b''
    for token, value in options:
        head += struct.pack('>BHH', token, offset + len(body), len(value))
        body += value
    return head + b'\xff' + body


def loginack():
    body = struct.pack('>BI', 1, 0x74000004) + b_varchar('Microsoft SQL Server') + bytes([15, 0, 7, 208])
    return struct.pack('<BH', 0xAD, len(body)) + body + done(0)


def batch(store, data):
    text = data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le')
    cursor = store.execute(text.replace('(nolock)', ''))
    rows = cursor.fetchall()
    store.commit()
    if not cursor.description:
        return done(max(cursor.rowcount, 0))
    reply = struct.pack('<BH', 0x81, len(cursor.description))
    for column in cursor.description:
        reply += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + bytes([9, 4, 208, 0, 52]) + b_varchar(column[0])
    for row in rows:
        reply += b'\xd1'
        for value in row:
            value = None if value is None else str(value).encode('utf-16-le')
            reply += b'\xff\xff' if value is None else struct.pack('<H', len(value)) + value
    return reply + done(len(rows))


class Handler(socketserver.BaseRequestHandler):
    def message(self):
        data, kind = b'', None
        while True:
            head = self.request.recv(8, socket.MSG_WAITALL)
            if len(head) < 8:
                return None, None
            kind, status, length = struct.unpack('>BBH', head[:4])
            data += self.request.recv(length - 8, socket.MSG_WAITALL)
            if status & 1:
                return kind, data

    def handle(self):
        store = sqlite3.connect(sys.argv[2])
        replies = {0x12: lambda data: prelogin(), 0x10: lambda data: loginack(), 0x01: lambda data: batch(store, data)}
        while True:
            kind, data = self.message()
            if kind is None:
                break
            if kind in replies:
                self.request.sendall(packet(replies[kind](data)))


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
