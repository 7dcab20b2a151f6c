/*
 * Data shapes that Json.NET fills from the IP-location reply. AddressResult is the root, content
 * holds the resolved address, and its nested detail and point objects carry the address parts and
 * coordinates. IPHelper reads only status and content.address_detail.city.
 */
namespace Common.Baidu
{
    public class AddressResult
    {
        public string address { get; set; }
        /// <summary>
        /// IPHelper treats 0 as success.
        /// </summary>
        public int status { get; set; }
        public AddressResultContent content { get; set; }
    }

    public class AddressResultContent
    {
        public string address { get; set; }
        public AddressResultContentAddressDetail address_detail { get; set; }
        public AddressResultContentPoint point { get; set; }
    }

    public class AddressResultContentAddressDetail
    {
        public string city { get; set; }
        public int city_code { get; set; }
        public string district { get; set; }

        public string province { get; set; }
        public string street { get; set; }
        public string street_number { get; set; }
    }

    public class AddressResultContentPoint
    {
        public string x { get; set; }
        public string y { get; set; }
    }
}
