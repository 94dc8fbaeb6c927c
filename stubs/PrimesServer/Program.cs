// Stand-in for the primes server that nthPrimePage asks from six digits on, which can't be had
// here. GET /nthprime?n=N answers the Nth prime as plain text, computed here by a sieve sized
// from N; an N that isn't a whole number from 1 to MaxN gets 400 Bad Request.
const int MaxN = 10_000_000;

var app = WebApplication.Create(args);
app.MapGet("/nthprime", (string? n) =>
    int.TryParse(n, out int count) && count >= 1 && count <= MaxN
        ? Results.Text(NthPrime(count).ToString())
        : Results.BadRequest($"n must be a whole number from 1 to {MaxN}"));
app.Run();

// For n >= 6 the nth prime lies below n (ln n + ln ln n), so a sieve up to there holds it.
static int NthPrime(int n)
{
    double log = Math.Log(n);
    int limit = n < 6 ? 13 : (int)(n * (log + Math.Log(log)));
    var composite = new bool[limit + 1];
    for (int i = 2, found = 0; ; i++)
    {
        if (composite[i])
            continue;
        if (++found == n)
            return i;
        for (long multiple = (long)i * i; multiple <= limit; multiple += i)
            composite[multiple] = true;
    }
}
