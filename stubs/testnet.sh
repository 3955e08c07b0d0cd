#!/bin/bash
# Stand-in for a site network with two Velocity SNIB boards (run as root).
# Network namespaces snib-tool (the tool's host), snib-board1 and snib-board2 are joined
# by a bridge in snib-net; each board runs stubs/snib_board.py. Nothing leaves these namespaces.
# It also stands in for the Velocity database host and its Windows sign-in: a Kerberos realm
# (MIT krb5kdc on loopback in snib-tool, with a ticket for the user) and stubs/velocity_sql.py
# holding the registry row IPv6MulticastAddress, named by the Velocity client's registry values.
#   testnet.sh test   build, bring the network up, run the tests in snib-tool under Xvfb
#   testnet.sh start  build, bring the network up, open the tool in snib-tool
#   testnet.sh example TEXT  build, bring the network up unless it is, run examples/MulticastExample with TEXT
#   testnet.sh down   take the network down
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD
RUN=/tmp/snib-testnet
GROUP_ADDRESS=ff02::e005:607

down()
{
    for ns in snib-tool snib-board1 snib-board2 snib-net; do
        ip netns pids $ns 2>/dev/null | xargs -r kill 2>/dev/null || true
        ip netns del $ns 2>/dev/null || true
    done
}

host()
{
    ip netns add $1
    ip netns exec $1 sysctl -qw net.ipv6.conf.all.accept_dad=0 net.ipv6.conf.default.accept_dad=0
    ip -n $1 link set lo up
    ip -n snib-net link add $1 type veth peer name eth0 netns $1
    ip -n snib-net link set $1 master br0 up
    ip -n $1 addr add $2/24 dev eth0
    ip -n $1 addr add $3/64 dev eth0
    ip -n $1 link set eth0 up
}

board()
{
    local n=$1
    shift
    host snib-board$n 192.0.2.1$n 2001:db8::1$n
    ip netns exec snib-board$n python3 "$ROOT/stubs/snib_board.py" "$@" >"$RUN/board$n.log" 2>&1 &
}

up()
{
    down
    rm -rf "$RUN" && mkdir -p "$RUN"
    ip netns add snib-net
    ip -n snib-net link add br0 type bridge mcast_snooping 0
    ip -n snib-net link set br0 up
    host snib-tool 192.0.2.1 2001:db8::1
    ip -n snib-tool route add default dev eth0
    board 1 1001 2001:db8::11 $GROUP_ADDRESS%eth0 Device_IP_Address=192.0.2.11 Device_Port=3001 \
        Device_Subnet_Mask=255.255.255.0 Device_Default_Gateway=192.0.2.1 "Device_Hostname=Front Door SNIB" \
        Device_IPv6_Address=2001:db8::11 Device_IPv6_Prefix_Len=64 Device_IPv6_Gateway=2001:db8::1 Device_IP_Mode=STATIC
    board 2 1002 2001:db8::12 $GROUP_ADDRESS%eth0 Device_IP_Address=192.0.2.12 Device_Port=3002 \
        Device_Subnet_Mask=255.255.255.0 Device_Default_Gateway=192.0.2.1 Device_Hostname=Warehouse \
        Device_IPv6_Address=2001:db8::99 Device_IPv6_Prefix_Len=64 Device_IPv6_Gateway=2001:db8::1 Device_IP_Mode=DHCP
    velocity
}

in_tool()
{
    ip netns exec snib-tool env MONO_REGISTRY_PATH="$RUN/registry" KRB5_CONFIG="$RUN/krb5.conf" KRB5_KDC_PROFILE="$RUN/kdc.conf" \
        KRB5CCNAME="FILE:$RUN/ccache" SNIB_BOARD1=192.0.2.11 SNIB_BOARD2=192.0.2.12 SNIB_GROUP="$(group)" "$@"
}

group()
{
    echo "$GROUP_ADDRESS%$(ip netns exec snib-tool cat /sys/class/net/eth0/ifindex)"
}

velocity()
{
    printf '[libdefaults]\ndefault_realm = VELOCITY.TEST\ndns_lookup_kdc = false\nrdns = false\n[realms]\nVELOCITY.TEST = {\nkdc = 127.0.0.1:8888\n}\n' >"$RUN/krb5.conf"
    printf '[kdcdefaults]\nkdc_ports = 8888\nkdc_tcp_ports = 8888\n[realms]\nVELOCITY.TEST = {\ndatabase_name = %s\nkey_stash_file = %s\n}\n' \
        "$RUN/principal" "$RUN/stash" >"$RUN/kdc.conf"
    in_tool kdb5_util create -s -r VELOCITY.TEST -P velocity-master >/dev/null
    for principal in velocity MSSQLSvc/localhost:1433; do
        in_tool kadmin.local -q "addprinc -randkey $principal" >/dev/null 2>&1
    done
    in_tool kadmin.local -q "ktadd -k $RUN/velocity.keytab velocity" >/dev/null
    in_tool krb5kdc -n >"$RUN/kdc.log" 2>&1 &
    sleep 1
    in_tool kinit -kt "$RUN/velocity.keytab" velocity
    python3 -c 'import sqlite3, sys; db = sqlite3.connect(sys.argv[1]); db.execute("create table registry(property, value)")
db.execute("insert into registry values (?, ?)", ("IPv6MulticastAddress", sys.argv[2])); db.commit()' "$RUN/velocity.db" "$(group)"
    in_tool python3 "$ROOT/stubs/velocity_sql.py" 1433 "$RUN/velocity.db" >"$RUN/sql.log" 2>&1 &
    mkdir -p "$RUN/registry/LocalMachine/software/torvodor electronics/velocity/client"
    printf '<values>\n<value name="Database" type="string">Velocity</value>\n<value name="SQL Server" type="string">127.0.0.1,1433</value>\n</values>\n' \
        >"$RUN/registry/LocalMachine/software/torvodor electronics/velocity/client/values.xml"
    sleep 1
}

case "$1" in
    test)
        dotnet build SNIBConfigTool.slnx
        up
        trap down EXIT
        in_tool timeout 1800 xvfb-run -a dotnet test tests/SNIBConfigTool.Tests/bin/Debug/net48/SNIBConfigTool.Tests.dll
        ;;
    start)
        dotnet build SNIBConfigTool.slnx
        up
        trap down EXIT
        if [ -n "$DISPLAY" ]; then
            in_tool mono src/SNIBConfigTool/bin/Debug/net48/SNIBConfigTool.exe
        else
            in_tool xvfb-run -a -s "-screen 0 1024x768x24" mono src/SNIBConfigTool/bin/Debug/net48/SNIBConfigTool.exe
        fi
        ;;
    example)
        dotnet build SNIBConfigTool.slnx >/dev/null
        [ -e /run/netns/snib-tool ] || up
        in_tool sh -c 'mono examples/MulticastExample/bin/Debug/net48/MulticastExample.exe "$SNIB_GROUP" "$0"' "$2"
        ;;
    down)
        down
        ;;
    *)
        echo "usage: $0 test|start|example TEXT|down" >&2
        exit 2
        ;;
esac
