/* Stand-in for the mail client behind Simple MAPI's MAPISendMail (mapi32.dll), which can't be had
   here. It does the client's part: the message it is handed is written as one text file into an
   outbox folder, named by the environment variable MAPI_OUTBOX (default: ~/.mapi32/outbox). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>

typedef struct
{
	uint32_t ulReserved;
	uint32_t ulRecipClass;
	char *lpszName;
	char *lpszAddress;
	uint32_t ulEIDSize;
	void *lpEntryID;
} MapiRecipDesc;

typedef struct
{
	uint32_t ulReserved;
	uint32_t flFlags;
	uint32_t nPosition;
	char *lpszPathName;
	char *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct
{
	uint32_t ulReserved;
	char *lpszSubject;
	char *lpszNoteText;
	char *lpszMessageType;
	char *lpszDateReceived;
	char *lpszConversationID;
	uint32_t flFlags;
	MapiRecipDesc *lpOriginator;
	uint32_t nRecipCount;
	MapiRecipDesc *lpRecips;
	uint32_t nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

#define MAPI_E_FAILURE 2

static const char *text(const char *s)
{
	return s ? s : "";
}

static void write_recipient(FILE *f, const char *field, const MapiRecipDesc *r)
{
	fprintf(f, "%s: %s", field, text(r->lpszName));
	if (r->lpszAddress)
		fprintf(f, " <%s>", r->lpszAddress);
	fputc('\n', f);
}

int MAPISendMail(void *session, void *window, MapiMessage *message, uint32_t flags, uint32_t reserved)
{
	static const char *fields[] = { "From", "To", "Cc", "Bcc" };
	char folder[4096], path[4200];
	const char *outbox = getenv("MAPI_OUTBOX");
	struct timeval now;
	uint32_t i;
	FILE *f;

	if (outbox && *outbox)
		snprintf(folder, sizeof folder, "%s", outbox);
	else
	{
		snprintf(folder, sizeof folder, "%s/.mapi32", text(getenv("HOME")));
		mkdir(folder, 0755);
		strncat(folder, "/outbox", sizeof folder - strlen(folder) - 1);
	}
	mkdir(folder, 0755);
	gettimeofday(&now, NULL);
	snprintf(path, sizeof path, "%s/%ld%06ld-%d.txt", folder, (long)now.tv_sec, (long)now.tv_usec, (int)getpid());
	f = fopen(path, "w");
	if (!f)
		return MAPI_E_FAILURE;

	if (message->lpOriginator)
		write_recipient(f, "From", message->lpOriginator);
	for (i = 0; i < message->nRecipCount; i++)
		write_recipient(f, fields[message->lpRecips[i].ulRecipClass & 3], &message->lpRecips[i]);
	fprintf(f, "Subject: %s\n", text(message->lpszSubject));
	for (i = 0; i < message->nFileCount; i++)
		fprintf(f, "Attachment: %s\n", text(message->lpFiles[i].lpszPathName));
	fprintf(f, "\n%s\n", text(message->lpszNoteText));
	return fclose(f) == 0 ? 0 : MAPI_E_FAILURE;
}
