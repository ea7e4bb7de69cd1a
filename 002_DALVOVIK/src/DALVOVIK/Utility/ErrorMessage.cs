/*
 * Builds small error payloads through the Json helper: each overload adds the fields it receives
 * under the keys "code", "cause" and "message", in that order, and returns the result of
 * GetString.
 */
namespace DALVOVIK.Utility
{
    public class ErrorMessage
    {
        public static string Get(string message)
        {
            var json=new Json();

            json.Add("message",message);

            return json.GetString();
        }

        public static string Get(string cause,string message)
        {
            var json=new Json();

            json.Add("cause",cause);
            json.Add("message",message);

            return json.GetString();
        }

        public static string Get(string code,string cause,string message)
        {
            var json=new Json();

            json.Add("code",code);
            json.Add("cause",cause);
            json.Add("message",message);

            return json.GetString();
        }
    }
}
