/*
 * Stand-in for the Windows shell's ShellExecuteEx (shell32), which this machine lacks. It reads the
 * structure the program passes (Mono marshals its CharSet.Auto strings as UTF-8 here), prints the
 * verb and the file it was asked to act on, and reports success. Built as libshell32.so beside the
 * program, where Mono finds it for "shell32".
 */
#include <stdio.h>

typedef struct
{
	int size;
	unsigned int mask;
	void *window;
	const char *verb;
	const char *file;
	const char *parameters;
	const char *directory;
	unsigned int show;
	void *instance;
	void *idList;
	const char *className;
	void *classKey;
	unsigned int hotKey;
	void *monitor;
	void *process;
} ExecuteInfo;

int ShellExecuteEx(ExecuteInfo *info)
{
	printf("shell32 stand-in: ShellExecuteEx verb=%s file=%s\n", info->verb ? info->verb : "", info->file ? info->file : "");
	fflush(stdout);
	return 1;
}
