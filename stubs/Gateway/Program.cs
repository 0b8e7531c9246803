// Stand-in for the app's backend gateway: starts the server built by GatewayStub where --urls says.
Rensalor.Gateway.Stub.GatewayStub.Create(args).Run();
