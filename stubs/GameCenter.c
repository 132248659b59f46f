/* Stand-in for the native Game Center plug-in that GameCenterManagerScript reaches through DllImport("__Internal").
   Sign-in services are not rebuilt: it prints each call and keeps what it is sent (the local player's sign-in, the best
   score of each leaderboard, the unlocked achievements) in GameCenter.txt in the working directory. */
#include <stdarg.h>
#include <stdio.h>
#include <string.h>

#define STORE "GameCenter.txt"
#define LINES 256

static int signed_in;

static void say(const char *format, ...)
{
	va_list args;
	va_start(args, format);
	printf("GameCenter: ");
	vprintf(format, args);
	printf("\n");
	fflush(stdout);
	va_end(args);
}

/* Rewrites the store without the lines that start with key, then with line added. */
static void keep(const char *key, const char *line)
{
	static char lines[LINES][256];
	int n = 0;
	FILE *f = fopen(STORE, "r");
	if (f) {
		while (n < LINES && fgets(lines[n], sizeof lines[n], f))
			if (strncmp(lines[n], key, strlen(key)) != 0) n++;
		fclose(f);
	}
	if (!(f = fopen(STORE, "w"))) return;
	for (int i = 0; i < n; i++) fputs(lines[i], f);
	fprintf(f, "%s\n", line);
	fclose(f);
}

/* Prints each stored line that starts with key; for a score, returns the best one (-1 when none). */
static long look(const char *key, int print)
{
	char line[256];
	long value = -1;
	FILE *f = fopen(STORE, "r");
	if (!f) return -1;
	while (fgets(line, sizeof line, f))
		if (strncmp(line, key, strlen(key)) == 0) {
			line[strcspn(line, "\n")] = 0;
			sscanf(line + strlen(key), "%ld", &value);
			if (print) say("%s", line);
		}
	fclose(f);
	return value;
}

void _authenticateLocalPlayer(void)
{
	signed_in = 1;
	keep("player ", "player signed in");
	say("local player signed in");
}

void _submitScoreToLeaderBoard(const char *leaderboard_id, int score)
{
	char key[200], line[256];
	if (!signed_in) {
		say("score %d for %s refused: the local player is not signed in", score, leaderboard_id);
		return;
	}
	snprintf(key, sizeof key, "score %s ", leaderboard_id);
	say("score %d submitted to %s", score, leaderboard_id);
	if (look(key, 0) >= score) return;
	snprintf(line, sizeof line, "%s%d", key, score);
	keep(key, line);
}

void _unlockAchievement(const char *achievement_id)
{
	char line[256], key[260];
	snprintf(line, sizeof line, "achievement %s", achievement_id);
	snprintf(key, sizeof key, "%s\n", line);
	keep(key, line);
	say("achievement %s unlocked", achievement_id);
}

void _displayAchievements(void)
{
	say("achievements:");
	look("achievement ", 1);
}

void _displayLeaderBoard(const char *leaderBoard_id)
{
	char key[200];
	snprintf(key, sizeof key, "score %s ", leaderBoard_id);
	say("leaderboard %s:", leaderBoard_id);
	look(key, 1);
}
