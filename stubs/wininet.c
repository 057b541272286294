/*
 * Stand-in for the Windows Internet API (wininet.dll), so that Dial runs where that library and a
 * modem are missing. It holds only the three functions that Dial calls: a dialed connection is a
 * handle kept open in this process until it is hung up, and the machine counts as connected when a
 * network interface other than loopback is up, or while such a connection is open. As in the real
 * API, a handle is pointer-sized: the address of the connection's slot.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>
#include <stdint.h>

#define INTERNET_CONNECTION_MODEM 1
#define INTERNET_CONNECTION_LAN 2
/* The flags are Dial's own constants; the error codes are this stand-in's. */
#define ERROR_NO_CONNECTION_NAME 1
#define ERROR_TOO_MANY_CONNECTIONS 2
#define ERROR_NOT_OPEN 3
#define MAX_CONNECTIONS 64

static int open_connections[MAX_CONNECTIONS];
static int last_handle = 0;

static int any_connection_open(void)
{
	for (int i = 1; i < MAX_CONNECTIONS; i++)
		if (open_connections[i]) return 1;
	return 0;
}

int InternetGetConnectedState(int *description, int reserved)
{
	struct ifaddrs *interfaces, *item;
	*description = 0;
	if (getifaddrs(&interfaces) == 0)
	{
		for (item = interfaces; item != NULL; item = item->ifa_next)
			if ((item->ifa_flags & IFF_UP) && !(item->ifa_flags & IFF_LOOPBACK))
				*description |= INTERNET_CONNECTION_LAN;
		freeifaddrs(interfaces);
	}
	if (any_connection_open()) *description |= INTERNET_CONNECTION_MODEM;
	return *description != 0;
}

int InternetDial(void *hwndParent, const char *connectoid, int flags, intptr_t *connection, int reserved)
{
	if (connectoid == NULL || connectoid[0] == '\0') return ERROR_NO_CONNECTION_NAME;
	if (last_handle + 1 >= MAX_CONNECTIONS) return ERROR_TOO_MANY_CONNECTIONS;
	open_connections[++last_handle] = 1;
	*connection = (intptr_t)&open_connections[last_handle];
	return 0;
}

int InternetHangUp(intptr_t connection, int reserved)
{
	intptr_t i = (connection - (intptr_t)open_connections) / (intptr_t)sizeof(int);
	if (i <= 0 || i >= MAX_CONNECTIONS || connection != (intptr_t)&open_connections[i] || !open_connections[i])
		return ERROR_NOT_OPEN;
	open_connections[i] = 0;
	return 0;
}
