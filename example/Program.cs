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
    public static class Program
    {
        public static void Main(string[] args)
        {
            UserLogon logon = new UserLogon { UserName = "admin", Password = "admin123" };
            ePcvUser user = new UserData().ValidateUser(logon);
            Console.WriteLine("Logged on: {0} of {1}", user.AgentName, user.ClientName);

            Console.WriteLine("Client tree:");
            ClientList clients = new ClientMethods().GetClientList(logon);
            PrintClients(clients, 0, 1);

            Console.WriteLine("Countries:");
            foreach (Country country in new CountryMethods().GetCountryList(logon))
                Console.WriteLine("  {0} {1}", country.Code, country.Name);

            Location location = new Location { Name = "Example", Reference = Path.GetFullPath(args[0]), Default = true };
            Directory.CreateDirectory(location.Reference);
            LocationMethods locations = new LocationMethods();
            locations.OpenLocation(location);
            Folder draft = locations.GetFolderByName(location.RootFolder.Folders, "Draft");
            Console.WriteLine("Location opened: {0}", locations.GetFolderFullPath(draft));

            RequestData requests = new RequestData();
            Request request = requests.CreateRequest();
            request.FirstNames = "Anna";
            request.Surname = "Smit";
            request.IdNumber = "8001015009087";
            request.DateOfBirth = new DateTime(1980, 1, 1);
            string letter = Path.Combine(location.Reference, "consent.txt");
            File.WriteAllText(letter, "Consent given by Anna Smit.");
            requests.AddDocument(request, letter, "consent.txt");
            requests.SaveNewRequest(ref request, location, draft);
            Console.WriteLine("Request saved: {0} with documents {1}", ((FileRequest)request).Filename, string.Join(", ", requests.GetDocuments(request)));

            Request submitted = requests.SubmitRequest(logon, request);
            requests.CloseRequest(request);
            Console.WriteLine("Request submitted: key {0} for {1} {2}", submitted.RequestKey, submitted.FirstNames, submitted.Surname);
        }

        private static void PrintClients(ClientList aClients, int aDepth, int aParentKey)
        {
            foreach (Client client in aClients)
            {
                bool top = aDepth == 0 ? !aClients.Exists(c => c.Key == client.ParentKey) : client.ParentKey == aParentKey;
                if (!top) continue;
                Console.WriteLine("{0}{1} {2}", new string(' ', 2 + 2 * aDepth), client.Key, client.Name);
                PrintClients(aClients, aDepth + 1, client.Key);
            }
        }
    }
}
