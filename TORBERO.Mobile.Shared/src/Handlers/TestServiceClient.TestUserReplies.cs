/*
 * Gives canned replies for a test service client after waiting DelayTime, returning JSON text in
 * place of service responses. Data comes back only when the token matches the test user token;
 * other tokens get an empty string or null, depending on the method. GetNotifications builds two
 * notifications that share one serialized payload, one for Android and one for iOS.
 */
using System;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.Api;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Data;

namespace TORBERO.Mobile.Shared.Handlers
{
    public partial class TestServiceClient : IServiceClient
    {
        /// <summary>
        /// The session is unused. The test token gets a JSON array of two saved searches, and any
        /// other token gets an empty string.
        /// </summary>
        public async Task<string> GetAccountSavedSearches(TrackingSession session, string token)
        {
            await Task.Delay(DelayTime);
            if (token.Equals(UserTokenJenkins))
            {
                return "[{\"consumerId\":313698,\"name\":\" Saved Search 1\",\"criteria\":{\"acresFrom\":0.0,\"acresTo\":0.0,\"active\":true,\"baths\":0.0,\"bedsFrom\":0,\"bedsTo\":0,\"daysOnMarket\":0,\"dbAddTimeFrom\":null,\"dbAddTimeTo\":null,\"garage\":false,\"garageOrParkingSpaces\":0,\"offMarket\":false,\"mls\":[],\"pending\":true,\"listingId\":0,\"placeId\":null,\"placeName\":null,\"greatSchoolsId\":null,\"polygon\":null,\"priceFrom\":0,\"priceTo\":2100000000,\"sold\":true,\"soldDays\":30,\"sqftFrom\":0,\"sqftTo\":0,\"yearBuilt\":0,\"restrictToPolygon\":true,\"ignoreBounds\":false,\"propTypes\":[],\"propertyTypesDesc\":[],\"options\":[],\"maxResults\":500,\"northEast\":{\"lat\":0.0,\"lng\":0.0},\"southWest\":{\"lat\":0.0,\"lng\":0.0},\"southLatitude\":0.0,\"westLongitude\":0.0,\"northLatitude\":0.0,\"eastLongitude\":0.0,\"mapCenterLat\":0.0,\"mapCenterLng\":0.0,\"zoomLevel\":0},\"notes\":null,\"guid\":\"a6c85a6e-fd0a-49d6-b3b5-167045c3791a\",\"id\":183360,\"created\":\"2019-11-13T22:58:36\",\"notifyEnabled\":true,\"notifyByEmail\":true,\"notifyBySms\":false,\"notifyByPushNotification\":false,\"notifyFrequency\":1,\"lastNotifiedUtc\":\"2019-11-13T23:14:40.22Z\",\"exceptionsCount\":0,\"marketInsightsEnabled\":false,\"marketInsightsFrequency\":1,\"lastMarketInsightsUtc\":null},{\"consumerId\":313698,\"name\":\" Saved Search 2\",\"criteria\":{\"acresFrom\":0.0,\"acresTo\":0.0,\"active\":true,\"baths\":2.0,\"bedsFrom\":1,\"bedsTo\":3,\"daysOnMarket\":0,\"dbAddTimeFrom\":null,\"dbAddTimeTo\":null,\"garage\":false,\"garageOrParkingSpaces\":0,\"offMarket\":false,\"mls\":[],\"pending\":false,\"listingId\":0,\"placeId\":null,\"placeName\":null,\"greatSchoolsId\":null,\"polygon\":null,\"priceFrom\":100000,\"priceTo\":2100000000,\"sold\":false,\"soldDays\":30,\"sqftFrom\":0,\"sqftTo\":0,\"yearBuilt\":0,\"restrictToPolygon\":true,\"ignoreBounds\":false,\"propTypes\":[],\"propertyTypesDesc\":[],\"options\":[],\"maxResults\":500,\"northEast\":{\"lat\":0.0,\"lng\":0.0},\"southWest\":{\"lat\":0.0,\"lng\":0.0},\"southLatitude\":0.0,\"westLongitude\":0.0,\"northLatitude\":0.0,\"eastLongitude\":0.0,\"mapCenterLat\":0.0,\"mapCenterLng\":0.0,\"zoomLevel\":0},\"notes\":null,\"guid\":\"a8683194-95f5-442d-a2dc-af14e6221625\",\"id\":183399,\"created\":\"2019-11-14T22:42:34\",\"notifyEnabled\":true,\"notifyByEmail\":true,\"notifyBySms\":false,\"notifyByPushNotification\":false,\"notifyFrequency\":1,\"lastNotifiedUtc\":\"2019-11-14T22:57:50.588Z\",\"exceptionsCount\":0,\"marketInsightsEnabled\":false,\"marketInsightsFrequency\":1,\"lastMarketInsightsUtc\":null}]";
            }
            return string.Empty;
        }

        public async Task<string> GetCommunity(TrackingSession session, int id)
        {
            await Task.Delay(DelayTime);
            // The id is ignored, so every call yields the same community JSON.
            return "{\"name\":\"Bellevue\",\"savedSearchId\":194091,\"vimeoUrl\":\"https://player.vimeo.com/video/234566764\",\"polygon\":[\"System.Byte[]\"],\"id\":5}";
        }

        /// <summary>
        /// No delay or request is simulated; null is returned directly.
        /// </summary>
        public Task<string> SendNotificationToken(TrackingSession session, string deviceToken, string deviceId, string userToken)
        {
            return null;
        }

        public async Task<string> GetNotifications(TrackingSession session, string userToken, DateTime lastSyncDate)
        {
            // lastSyncDate is dropped, and the full test set is returned.
            return await GetNotifications(session, userToken);
        }

        public async Task<string> GetNotifications(TrackingSession session, string userToken)
        {
            await Task.Delay(DelayTime);
            if (userToken.Equals(UserTokenJenkins))
            {
                // The payload holds the listing id as a string plus a title and a body. It is
                // wrapped in the data field of a DeserializableNotification before serializing, so
                // both notifications carry identical text.
                var notificationData = new Dictionary<string, string>();
                notificationData.Add("listingId", "7159045");
                notificationData.Add("title", "Test Notification");
                notificationData.Add("body", "This is a test notification from Test environment");
                var notificationContent = JsonConvert.SerializeObject(new DeserializableNotification() { data = notificationData });

                // Android copy, with the payload in AndroidNotificationMessage. CreatedUtc takes
                // the current local time, so it differs on each call.
                var mobileNotification1 = new MobileNotification()
                {
                    Id = 1,
                    DeviceToken = "123",
                    ConsumerId = 562896,
                    CreatedUtc = DateTime.Now,
                    ListingId = 7159045,
                    AndroidNotificationMessage = notificationContent
                };

                // iOS copy: the same as the first apart from Id 2 and the payload going into
                // IosNotificationMessager.
                var mobileNotification2 = new MobileNotification()
                {
                    Id = 2,
                    DeviceToken = "123",
                    ConsumerId = 562896,
                    CreatedUtc = DateTime.Now,
                    ListingId = 7159045,
                    IosNotificationMessager = notificationContent
                };

                List<MobileNotification> mobileNotifications = new List<MobileNotification>() { mobileNotification1, mobileNotification2 };
                // The message fields are strings, so in this outer JSON they appear as escaped
                // JSON text.
                return JsonConvert.SerializeObject(mobileNotifications);
            }
            // Other tokens get null here, not the empty string that GetAccountSavedSearches
            // returns.
            return null;
        }
    }
}
