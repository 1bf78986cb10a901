// Stand-in for Audio Toolkit's AudioObject (a playing sound) and PoolableReference<T> (src/ only declares one).
public class AudioObject
{
}

public class PoolableReference<T> where T : class
{
}
