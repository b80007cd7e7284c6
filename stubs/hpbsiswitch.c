/*
 * Stand-in for hpbsiswitch.dll, the native library of a Smart Install device, which these machines
 * lack. It exports the two calls that DeviceSwitchMarshaller makes. The devices that stand
 * connected are the comma-separated model and serial numbers in the environment variable
 * SI_CONNECTED_DEVICES. Built into libhpbsiswitch.so beside the assemblies that load it.
 */
#include <stdlib.h>
#include <string.h>

/* SIReturnCode */
enum { SI_SUCCESS = 0, SI_FAILURE = 1, SI_SYNTAX_ERROR = 2 };

static const char *const SEPARATORS = ", \t";

/* Whether the comma-separated list holds the name. */
static int list_contains(const char *list, const char *name, size_t length)
{
    while (list != NULL && *list != '\0')
    {
        list += strspn(list, SEPARATORS);
        size_t item = strcspn(list, SEPARATORS);
        if (item != 0 && item == length && strncmp(list, name, length) == 0)
        {
            return 1;
        }
        list += item;
    }
    return 0;
}

/* Success when the model list names at least one connected device. */
int SI_CheckConnectedDevices(const char *modelList)
{
    if (modelList == NULL || modelList[strspn(modelList, SEPARATORS)] == '\0')
    {
        return SI_SYNTAX_ERROR;
    }

    const char *connected = getenv("SI_CONNECTED_DEVICES");
    for (const char *model = modelList; *model != '\0';)
    {
        model += strspn(model, SEPARATORS);
        size_t length = strcspn(model, SEPARATORS);
        if (length != 0 && list_contains(connected, model, length))
        {
            return SI_SUCCESS;
        }
        model += length;
    }
    return SI_FAILURE;
}

/* A device can be switched when it is connected. */
int SI_SwitchDevice(const char *modelList)
{
    return SI_CheckConnectedDevices(modelList);
}
