namespace PriveLio
{
    public static class Context
    {
        public static class BMPlatform
        {
            // the app's public key
            public static string appID = "example-public-key";
        }
    } // class
} // namespace PriveLio
