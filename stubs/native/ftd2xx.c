/* Stand-in for FTD2XX.DLL, the file of FTDI's D2XX driver: installed with the program, so the
   driver counts as installed. The adapters are reached through the FTD2XX_NET stand-in. */
int FT_StandIn(void)
{
    return 0;
}
