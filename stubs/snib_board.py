# Stand-in for a Torvodor Electronics Velocity SNIB network board (a device this
# machine lacks). One process per board: it keeps the board's settings and answers
# the tool's <whois>/<whoisipv6> searches and <property .../> updates over UDP.
# Usage: snib_board.py ID ACTIVE_IPV6 GROUP NAME=VALUE ...
import re
import socket
import struct
import sys
import threading

NAMES = ['Device_IP_Address', 'Device_Port', 'Device_Subnet_Mask', 'Device_Default_Gateway', 'Device_Hostname',
         'Device_IPv6_Address', 'Device_IPv6_Prefix_Len', 'Device_IPv6_Gateway', 'Device_IP_Mode']

board_id, active_ipv6, group = sys.argv[1:4]
settings = dict(arg.split('=', 1) for arg in sys.argv[4:])
lock = threading.Lock()


def answer(sock, sender, port):
    with lock:
        lines = ['<device type="SNIB2" id="%s" ipv6="%s"/>' % (board_id, active_ipv6)]
        lines += ['<property id="%s" propertyname="%s" value="%s" />' % (board_id, name, settings.get(name, ''))
                  for name in NAMES]
    for line in lines:
        sock.sendto(line.encode('ascii'), (sender[0], port) + tuple(sender[2:]))


def apply(text):
    values = dict(re.findall(r'(\w+)="([^"]*)"', text))
    if values.get('id') != board_id:
        return
    with lock:
        for name, value in values.items():
            if name != 'id' and value:
                settings[name] = value


def serve(sock, port):
    while True:
        data, sender = sock.recvfrom(4096)
        text = data.decode('ascii', 'replace').strip()
        if text.startswith('<whois'):
            answer(sock, sender, port)
        elif text.startswith('<property'):
            apply(text)


sock4 = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock4.bind(('0.0.0.0', 19002))
group_address, _, interface = group.partition('%')
sock6 = socket.socket(socket.AF_INET6, socket.SOCK_DGRAM)
sock6.setsockopt(socket.IPPROTO_IPV6, socket.IPV6_V6ONLY, 1)
sock6.bind(('::', 19002))
membership = socket.inet_pton(socket.AF_INET6, group_address) + struct.pack('@I', socket.if_nametoindex(interface))
sock6.setsockopt(socket.IPPROTO_IPV6, socket.IPV6_JOIN_GROUP, membership)
threading.Thread(target=serve, args=(sock6, 19003), daemon=True).start()
serve(sock4, 19001)
