/* Stand-in for Windows' urlmon.dll, which Mono loads as liburlmon.so: YC sets the session's user
   agent through it, and no such session exists here, so the call succeeds (S_OK) and does nothing. */
int UrlMkSetSessionOption(int option, const char *buffer, int length, int reserved) {
    return 0;
}
