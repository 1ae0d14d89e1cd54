/* Stand-in for the game's iOS native plug-in (ads, WeChat share, App Store comment), built as lib__Internal.so:
   it keeps the last call it got, and whether an ad is ready, which only the host sets. It never calls the game back. */
#include <stdio.h>

static char lastCall[256];
static int adReady;

void initAD (const char *objName, const char *funcName) { snprintf (lastCall, sizeof lastCall, "initAD %s %s", objName, funcName); }
void showAD (void) { snprintf (lastCall, sizeof lastCall, "showAD"); }
int checkAD (void) { snprintf (lastCall, sizeof lastCall, "checkAD"); return adReady; }
int shareWX (int timeLine) { snprintf (lastCall, sizeof lastCall, "shareWX %d", timeLine); return 1; }
int goComment (void) { snprintf (lastCall, sizeof lastCall, "goComment"); return 1; }

const char *getLastCall (void) { return lastCall; }
void setADReady (int ready) { adReady = ready; }
