/* Stand-in for wlanapi.dll (Windows' Wi-Fi service), plain: only the entry points the program
 * declares (WindowsWifiConnector). The service opens, but it has no Wi-Fi adapter, so a join
 * ends with "no WiFi adapter found". */
#include <stdint.h>
#include <stdlib.h>

#define ERROR_NOT_SUPPORTED 50

int WlanOpenHandle(uint32_t clientVersion, void *reserved, uint32_t *negotiatedVersion, void **clientHandle)
{
    (void)reserved;
    if (negotiatedVersion)
        *negotiatedVersion = clientVersion;
    if (clientHandle)
        *clientHandle = malloc(1);
    return 0;
}

int WlanCloseHandle(void *clientHandle, void *reserved)
{
    (void)reserved;
    free(clientHandle);
    return 0;
}

/* WLAN_INTERFACE_INFO_LIST with no interface: dwNumberOfItems 0, dwIndex 0. */
int WlanEnumInterfaces(void *clientHandle, void *reserved, void **interfaceList)
{
    (void)clientHandle; (void)reserved;
    *interfaceList = calloc(1, 8);
    return 0;
}

void WlanFreeMemory(void *memory)
{
    free(memory);
}

int WlanSetProfile(void *clientHandle, const void *interfaceGuid, uint32_t flags, const uint16_t *profileXml,
                   const uint16_t *allUserProfileSecurity, int overwrite, void *reserved, uint32_t *reasonCode)
{
    (void)clientHandle; (void)interfaceGuid; (void)flags; (void)profileXml;
    (void)allUserProfileSecurity; (void)overwrite; (void)reserved;
    if (reasonCode)
        *reasonCode = 0;
    return ERROR_NOT_SUPPORTED;
}

int WlanConnect(void *clientHandle, const void *interfaceGuid, const void *parameters, void *reserved)
{
    (void)clientHandle; (void)interfaceGuid; (void)parameters; (void)reserved;
    return ERROR_NOT_SUPPORTED;
}
