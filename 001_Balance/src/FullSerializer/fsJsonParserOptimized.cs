namespace FullSerializer {
    /// <summary>
    /// The parser the balance loader uses for its large JSON files. It reads the same JSON as
    /// fsJsonParser and hands the work to it.
    /// </summary>
    public static class fsJsonParserOptimized {
        public static fsResult Parse(string input, out fsData data) {
            return fsJsonParser.Parse(input, out data);
        }
    }
}
