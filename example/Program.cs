/*
 * Uses the library as a caller would, against the stand-ins of stubs/: logs on, reads the client
 * tree and the countries, opens a location on the folder given as the first argument, creates a
 * request with a document in its Draft folder, saves it, submits it and prints each step.
 */
using System;
using System.IO;
using LorraVan.Business;

namespace LorraVan.Example
{
    /// <summary>
    /// Program is static and holds no state; each step builds its own service object.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Expects a folder path in args[0]. With no argument, the index throws
        /// IndexOutOfRangeException at the location step, after the logon, client tree and
        /// countries have already printed.
        /// </summary>
        public static void Main(string[] args)
        {
            UserLogon logon = new UserLogon { UserName = "admin", Password = "admin123" };
            // The same logon object goes to every later service call (client list, countries and
            // submit).
            ePcvUser user = new UserData().ValidateUser(logon);
            Console.WriteLine("Logged on: {0} of {1}", user.AgentName, user.ClientName);

            Console.WriteLine("Client tree:");
            ClientList clients = new ClientMethods().GetClientList(logon);
            // A client is a root when no entry in the list has its ParentKey as its Key. Top
            // entries with -1 and entries whose parent is missing both start a tree. Example: keys
            // 1 (parent -1), 2 (parent 1) and 5 (parent 9) give roots 1 and 5, with 2 printed
            // under 1.
            foreach (Client client in clients.FindAll(c => !clients.Exists(p => p.Key == c.ParentKey)))
                PrintClient(clients, client, 1);

            Console.WriteLine("Countries:");
            foreach (Country country in new CountryMethods().GetCountryList(logon))
                Console.WriteLine("  {0} {1}", country.Code, country.Name);

            // GetFullPath makes Reference absolute, so a relative argument such as "out" resolves
            // against the current directory.
            Location location = new Location { Name = "Example", Reference = Path.GetFullPath(args[0]), Default = true };
            // Creates the folder and any missing parents, and does nothing when the folder already
            // exists.
            Directory.CreateDirectory(location.Reference);
            LocationMethods locations = new LocationMethods();
            locations.OpenLocation(location);
            // RootFolder is read only after OpenLocation. Draft is looked up in the root's own
            // Folders list.
            Folder draft = locations.GetFolderByName(location.RootFolder.Folders, "Draft");
            Console.WriteLine("Location opened: {0}", locations.GetFolderFullPath(draft));

            RequestData requests = new RequestData();
            Request request = requests.CreateRequest();
            request.FirstNames = "Anna";
            request.Surname = "Smit";
            request.IdNumber = "8001015009087";
            request.DateOfBirth = new DateTime(1980, 1, 1);
            // The letter is written into the location folder itself. WriteAllText overwrites a
            // consent.txt left from an earlier run.
            string letter = Path.Combine(location.Reference, "consent.txt");
            File.WriteAllText(letter, "Consent given by Anna Smit.");
            requests.AddDocument(request, letter, "consent.txt");
            // The request is passed by ref, so this call may replace it. The cast on the next line
            // throws InvalidCastException if the result is not a FileRequest.
            requests.SaveNewRequest(ref request, location, draft);
            Console.WriteLine("Request saved: {0} with documents {1}", ((FileRequest)request).Filename, string.Join(", ", requests.GetDocuments(request)));

            // The key is printed from the returned request, and the local request is closed
            // afterwards.
            Request submitted = requests.SubmitRequest(logon, request);
            requests.CloseRequest(request);
            Console.WriteLine("Request submitted: key {0} for {1} {2}", submitted.RequestKey, submitted.FirstNames, submitted.Surname);
        }

        /// <summary>
        /// Indents two spaces per level, so depth 1 gives two spaces and its children four.
        /// </summary>
        private static void PrintClient(ClientList aClients, Client aClient, int aDepth)
        {
            Console.WriteLine("{0}{1} {2}", new string(' ', 2 * aDepth), aClient.Key, aClient.Name);
            // Each call scans the whole list for children, so the printing cost grows with the
            // square of the list size.
            foreach (Client child in aClients.FindAll(c => c.ParentKey == aClient.Key))
                PrintClient(aClients, child, aDepth + 1);
        }
    }
}
